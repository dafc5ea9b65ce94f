/*
 * Shows the same clock display as Clock, but for a second GUIText, and adds setters for the show
 * flag and the format code.
 */
using UnityEngine;
using System;

public class ClockShadow : MonoBehaviour
{
		private TextEngine te;
		public GUIText clock;
		private bool _showClock;
		private string _format = "241";

		void Start() {
				te = FindObjectOfType(typeof(TextEngine)) as TextEngine;
		}
	
		void Update() {

				// The flag is read again every frame and the format whenever the clock is shown,
				// so values passed to showClock or setClock last only until the next Update.
				_showClock = te.ShowClock();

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
	
		public void showClock(bool opt) {
				_showClock = opt;
		}

		public void setClock(string hm) {
				_format = hm;
		}	
}
