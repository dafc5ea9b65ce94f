/*
 * Sets the flock's child count every frame, using the stored seagull count (two by default) or
 * zero when hidden; setCount and setVisible therefore take effect on the next Update.
 */
using UnityEngine;

public class FlockControl: MonoBehaviour
{
    public FlockController _flock;

    private int _seagullCount = 2;
    private bool _visible = true;

    // Use this for initialization
    void Start()
    {
        
     
    }
    
    // Update is called once per frame
    void Update () 
	{
        if(_visible)
        {
            _flock._childAmount = _seagullCount;
        }
        else
        {
            _flock._childAmount = 0;
        }
         
	    
	}

    public void setCount(int seagull_count)
    {
        _seagullCount = seagull_count;
    }
    public void setVisible(bool visible)
    {
        _visible = visible;
    }
}
