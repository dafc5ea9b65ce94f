/*
 * Each frame sets the material's main texture to one of four season textures, chosen by the code
 * string from setLeavesSeason; it starts at "1", summer.
 */
using UnityEngine;

public class LeavesSeason : MonoBehaviour {
	
	public Texture spring;
	public Texture summer;
	public Texture aunt;
	public Texture winter;
	
	private string lSeason = "1";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Codes "0" to "3" pick spring, summer, aunt and winter; any other string matches no
		// branch and the last texture stays.
		if (this.lSeason == "0") {
			
			renderer.material.SetTexture("_MainTex", spring);
		}
		
		if (this.lSeason == "1") {
			
			renderer.material.SetTexture("_MainTex", summer);
		}
		
		if (this.lSeason == "2") {
			
			renderer.material.SetTexture("_MainTex", aunt);
		}
		
		if (this.lSeason == "3") {
			
			renderer.material.SetTexture("_MainTex", winter);
		}
		
	}
	
	public void setLeavesSeason(string season) {
		
		this.lSeason = season;
	}
}
