/*
 * Does the same for the temperature text: each frame its x and y come from TextEngine's
 * temperature values divided by 100, with z untouched. The starting 0.15 and 0.9 last only until
 * the first Update.
 */
using UnityEngine;

public class TransformTemp : MonoBehaviour {
	
	private TextEngine te;
	public Transform temperature;
	private float tx=0.15f;
	private float ty=0.9f;
	
	// Use this for initialization
	void Start () {
		te=FindObjectOfType(typeof(TextEngine)) as TextEngine;
	}
	
	// Update is called once per frame
	void Update () {
		
		setTx();
		setTy();
		
		Vector3 cPos=temperature.transform.position;
		cPos.x=tx;
		cPos.y=ty;
		temperature.transform.position=cPos;
	}
	
	public void setTx()
	{
		tx=float.Parse(te.GetTempX())/100;
	}
	
	public void setTy()
	{
		ty=float.Parse(te.GetTempY())/100;
	}
}
