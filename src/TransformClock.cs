/*
 * Each frame moves the clock's transform to TextEngine's clock x and y divided by 100, so "50"
 * becomes 0.5, keeping its z. The 0.5 and 0.9 defaults hold only until the first Update.
 */
using UnityEngine;

public class TransformClock : MonoBehaviour {
	
	private TextEngine te;
	public Transform clock;
	private float tx=0.5f;
	private float ty=0.9f;
	
	// Use this for initialization
	void Start () {
		te=FindObjectOfType(typeof(TextEngine)) as TextEngine;
	}
	
	// Update is called once per frame
	void Update () {
		
		setTx();
		setTy();
		
		Vector3 cPos=clock.transform.position;
		cPos.x=tx;
		cPos.y=ty;
		clock.transform.position=cPos;
	}
	
	public void setTx()
	{
		tx=float.Parse(te.GetClockX())/100;
	}
	
	public void setTy()
	{
		ty=float.Parse(te.GetClockY())/100;
	}
}
