/*
 * Drives a Sky component from the game clock. Each frame it finds the HomeSwitch and TimeControl
 * objects and copies the current minute, second, sunrise and sunset values. It then picks one of
 * six time windows, three for night and three for day as told by TimeControl's day/night flag, and
 * sets the sky's TimeOfDay, Sun.Coloring and Day.Haziness for that window.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour
{
		private TimeControl tc;
		private HomeSwitch hs;
		private Sky sky;

		private Color colornight;
		private Color colorday;
		private Color colorrain;
		private Color colorsunrise;
		private Color colornow;
		private Camera cam;
		private float fadetime = 60f;
		private int _nightMin;
		private int _nightMin2;
		private int _nightMinNow;
		private int _dayMin;
		private int _dayMin2;
		private int _dayMinNow;
		private int _mNow;
		private float _sNow;
		private int _tSunrise;
		private int _tSunset;
		private bool _daynightcheck;
		private float td, tn;
		private bool _day;
		private bool _night;
		private int weatherID;
		public GUIText test;
		public GUIText test2;

		void Awake() {
				cam = Camera.mainCamera.camera;
		}

		// Use this for initialization
		void Start () {
				sky = this.GetComponent<Sky>();
				colornight = new Color32(14,14,14,0);
				colorday = new Color32(162,181,205,255);
				colorrain = new Color32(180,205,205,255);
				colorsunrise = new Color32(210,210,255,255);
		}
		
		// Update is called once per frame
		void Update () {
				// Both objects are looked up again every frame rather than cached once in Start.
				hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
				weatherID = hs.getWeatherID();
				tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
				_sNow = tc.get_sNow();
				_mNow = tc.get_mNow();
				_dayMin = tc.get_dayMin();
				_dayMinNow = tc.get_dayMinNow();
				_nightMin = tc.get_nightMin();
				_nightMinNow = tc.get_nightMinNow();
				_daynightcheck = tc.get_daynightcheck();
				_tSunrise = tc.get_tSunrise();
				_tSunset = tc.get_tSunset();

				if (!_daynightcheck){
						float a = _tSunrise - (_mNow + _sNow);
							// Within the last hour before sunrise the sky time ramps from 4.5 to
							// 5.5, 1/60 per minute (a=60 gives 4.5, a=30 gives 5.0).
							if (a <= 60f && a > 0f){
									sky.Cycle.TimeOfDay = 1f/60 * (60f-a) + 4.5f;
									sky.Sun.Coloring = 0.3f;
									sky.Day.Haziness = 0.5f;
							} else if (_nightMinNow + _sNow < 15) {
									// For the first 15 minutes of night, TimeOfDay advances from
									// 19 by 1/30 per minute, so 6 minutes gives 19.2.
									sky.Cycle.TimeOfDay = 1f/30 * (_nightMinNow + _sNow) + 19f;
									sky.Day.Haziness = 0.5f;
									sky.Sun.Coloring = 0.5f;
							} else {
									// The rest of the night holds a fixed TimeOfDay of 4.
									sky.Cycle.TimeOfDay = 4;
									sky.Day.Haziness = 0.5f;
									sky.Sun.Coloring = 0.5f;
							}
				} else if (_daynightcheck) {
						if (_dayMinNow < 1 ){
								// During the first day minute, TimeOfDay goes from 5.5 to 6 and
								// haziness from 0.5 to 0; at 0.5 minutes this gives 5.75 and 0.25.
								sky.Cycle.TimeOfDay = 0.5f * (_dayMinNow + _sNow) + 5.5f;
								sky.Sun.Coloring = 0.3f;
								sky.Day.Haziness = 0.5f * (1f - (_dayMinNow + _sNow));
						} else {
								float a = _tSunset - (_mNow + _sNow);
								if (a <= 60f){
										// In the last hour before sunset, a=30 gives TimeOfDay 18
										// and haziness 0.25.
										sky.Cycle.TimeOfDay = 1f/30 * (60f - a) + 17f;
										sky.Sun.Coloring = 0.3f;
										sky.Day.Haziness = 1f/120 * (60 - a);
								} else {
										// Mid-day scales TimeOfDay linearly up from 6 by
										// 11/(dayMin-60) per minute; with dayMin 660, minute 300
										// gives 11.5.
										sky.Cycle.TimeOfDay = 11f / (_dayMin-60) * _dayMinNow + 6;
										sky.Day.Haziness = 0f;
										sky.Sun.Coloring = 0.3f;
									}
							}
				}
				test.text = sky.Cycle.TimeOfDay.ToString();
				test2.text = sky.Day.Haziness.ToString();
		}
}
