using UnityEngine;

public class TextScale : MonoBehaviour {
	
	private TextEngine te;
	public GUIText t;
	public string tc;
	private float Ratio=10.0f;
	
	// Use this for initialization
	void Start () {
		te=FindObjectOfType(typeof(TextEngine)) as TextEngine;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Recomputed every frame so size changes made through TextEngine apply at once.
		changeRatio(tc);
		
		float tmin=Mathf.Min(Screen.width,Screen.height);
		float tScale=tmin/Ratio;
		// Example: a 720-pixel short side with size 5 gives Ratio 15 and fontSize 48.
		t.fontSize=System.Convert.ToInt32(System.Math.Ceiling(tScale));
	}
	
	public void changeRatio (string ttext)
	{
		float tmin=0;
		if (ttext.Equals("Clock"))
		{
			tmin=float.Parse(te.GetClockSize());	
		}
		if (ttext.Equals("Temp"))
		{
			tmin=float.Parse(te.GetTempSize());
		}
		
		// Each size step changes Ratio by one; size 10 gives Ratio 10, and from size 19 up Ratio
		// stays 1, the whole short side.
		Ratio=Mathf.Max(1.0f,10.0f+(10.0f-tmin));
	}
	
}
