using UnityEngine;

public class LeavesLightControl : MonoBehaviour {
	
	private Color leavesolor = new Color32(255, 255, 255, 255);
	
	// Update is called once per frame
	void Update () {
		// Emission is reapplied every frame, so setLeavesColor shows on the next frame. The
		// default is opaque white.
		renderer.material.SetColor ("_EmisColor", this.leavesolor);
	}
	
	public void setLeavesColor(Color32 lColor) {
		
		this.leavesolor = lColor;
	}
}
