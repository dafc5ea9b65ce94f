/*
 * setRainColor stores a colour and writes it into the first five entries of the particle
 * animator's colour cycle.
 */
using UnityEngine;

public class Rain1 : MonoBehaviour {
	public ParticleAnimator pa;
	
	private Color _raincolor = new Color32(255, 255, 255, 255);
	
	void Update () {
		
	}
	
	public void changeColor() {
		
		// Reads, edits and reassigns the array each pass; index 4 must exist.
		for(var i = 0; i < 5; i++) {  
			Color[] cc = pa.colorAnimation; 
			cc[i] = this._raincolor;
			pa.colorAnimation = cc; 
		}
		
	}
	
	public void setRainColor(Color32 rainColor) {
		
		this._raincolor = rainColor;
		this.changeColor();
	}
}
