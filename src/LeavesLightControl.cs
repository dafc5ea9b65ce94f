/*
 * Each frame pushes the stored colour, white until setLeavesColor replaces it, into the material's
 * _EmisColor property.
 */
using UnityEngine;

public class LeavesLightControl : MonoBehaviour {
	
	private Color leavescolor = new Color32(255, 255, 255, 255);
	
	// Update is called once per frame
	void Update () {
		renderer.material.SetColor ("_EmisColor", this.leavescolor);
	}
	
	public void setLeavesColor(Color32 lColor) {
		
		this.leavescolor = lColor;
	}
}
