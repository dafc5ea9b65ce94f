/*
 * Shows the system time in a GUIText each frame, using the show flag and the format code read from
 * the TextEngine.
 */
using UnityEngine;
using System;

public class Clock : MonoBehaviour
{
		private TextEngine te;
		public GUIText clock;
		private bool _showClock;
		private string _format = "241";

		void Start() {
				te = FindObjectOfType(typeof(TextEngine)) as TextEngine;
		}
	
		void Update() {

				_showClock = te.ShowClock();

				// A format code that matches none of the six below leaves the previous text in
				// place, while hiding the clock clears the text.
				if (_showClock) {
						_format = te.GetClock();
						if (_format == "241") {clock.text = System.DateTime.Now.ToString("H:mm");}
						if (_format == "242") {clock.text = System.DateTime.Now.ToString("HH:mm");}
						if (_format == "121") {clock.text = System.DateTime.Now.ToString("h:mm");}
						if (_format == "122") {clock.text = System.DateTime.Now.ToString("hh:mm");}
						if (_format == "123") {clock.text = System.DateTime.Now.ToString("h:mm tt");}
						if (_format == "124") {clock.text = System.DateTime.Now.ToString("hh:mm tt");}
				} else {
						clock.text = string.Empty; 
				} 
		}
}
