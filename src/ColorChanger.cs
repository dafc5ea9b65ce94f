/*
 * Sets a GUIText's colour each frame from a comma-separated colour string that TextEngine holds
 * for either the main text or the shadow text.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class ColorChanger : MonoBehaviour
{
		private TextEngine te;
		public Color color1 = new Color32 (255, 255, 255, 255);
		public GUIText thisText;
		public string tc ;

		// Use this for initialization
		void Start () {
				te = FindObjectOfType(typeof(TextEngine)) as TextEngine;
		}

		// Update is called once per frame
		void Update () {
				setNewColor (tc);
				thisText.material.color = color1;
		}

		//set new text color
		public void setNewColor(string ttext) {
				string c = string.Empty;
				if (ttext == "Main") {c = te.GetMColor ();}
				if (ttext == "Shadow") {c = te.GetSColor ();}
				string[] a = Regex.Split(c, ",");
				int num0 = Convert.ToInt32(a[0]);
				int num1 = Convert.ToInt32(a[1]);
				int num2 = Convert.ToInt32(a[2]);
				int num3 = Convert.ToInt32(a[3]);
				// The first field is alpha, followed by red, green and blue, so "255,10,20,30"
				// gives Color32(10,20,30,255). If tc is neither name, c stays empty, and
				// Convert.ToInt32 rejects it.
				color1 = new Color32((byte)num1, (byte)num2, (byte)num3, (byte)num0);
		}
}
