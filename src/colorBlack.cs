/*
 * Each frame finds the object named Temperatur_Main and copies its text into four GUITexts
 * coloured black. If that object is missing, GameObject.Find returns null and the text lookup
 * throws.
 */
using UnityEngine;

public class colorBlack : MonoBehaviour {
	
	public GUIText tGui1;
	public GUIText tGui2;
	public GUIText tGui3;
	public GUIText tGui4;
	public GUIText hpgui;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		hpgui = GameObject.Find("Temperatur_Main").guiText;
		
		tGui1.material.color=Color.black;
		tGui1.text=hpgui.text;
		tGui2.material.color=Color.black;
		tGui2.text=hpgui.text;
		tGui3.material.color=Color.black;
		tGui3.text=hpgui.text;
		tGui4.material.color=Color.black;
		tGui4.text=hpgui.text;
	}
}
