/*
 * Holds five grey snow colours on a fixed alpha ramp and writes them into the particle animator's
 * colour cycle whenever setSnowColor supplies a new grey level.
 */
using UnityEngine;

public class Snow1 : MonoBehaviour {
	public ParticleAnimator pa;
	
	/// <summary>
	/// Alphas 27, 123, 255, 129 and 29 make particles fade in, peak at the middle key and fade out
	/// again.
	/// </summary>
	private Color _snowcolor1 = new Color32(219, 219, 219, 27);
	private Color _snowcolor2 = new Color32(219, 219, 219, 123);
	private Color _snowcolor3 = new Color32(219, 219, 219, 255);
	private Color _snowcolor4 = new Color32(219, 219, 219, 129);
	private Color _snowcolor5 = new Color32(219, 219, 219, 29);
	
	void Update () {
		
	}
	
	public void changeColor() {
		
		Color[] cc = pa.colorAnimation;
		
		cc[0] = this._snowcolor1;
		cc[1] = this._snowcolor2;
		cc[2] = this._snowcolor3;
		cc[3] = this._snowcolor4;
		cc[4] = this._snowcolor5;
		
		pa.colorAnimation = cc; 
		
	}
	
	public void setSnowColor(int snowColor) {
		
		// The int is cast to byte unchecked, so values outside 0 to 255 wrap: 256 becomes 0 and
		// 300 becomes 44. Only RGB changes; alphas stay fixed.
		this._snowcolor1 = new Color32((byte)snowColor, (byte)snowColor, (byte)snowColor, 27);
		this._snowcolor2 = new Color32((byte)snowColor, (byte)snowColor, (byte)snowColor, 123);
		this._snowcolor3 = new Color32((byte)snowColor, (byte)snowColor, (byte)snowColor, 255);
		this._snowcolor4 = new Color32((byte)snowColor, (byte)snowColor, (byte)snowColor, 129);
		this._snowcolor5 = new Color32((byte)snowColor, (byte)snowColor, (byte)snowColor, 29);
		
		this.changeColor();
	}
}
