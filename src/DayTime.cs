/*
 * Moves the sun light along an arc during the day using TimeControl's clock, and turns the light
 * and its lens flare off at night. The flare is on only when the weather ID is above 621.
 */
using UnityEngine;

public class DayTime : MonoBehaviour
{
		private TimeControl tc;
		private HomeSwitch hs;
		private int weatherID;
	
		public Transform slight;
		public Transform target;
		public bool looktarget = true;
		private int _tNow;
		private float _sNow;
		private int _dayMin2;
		private int _dayMinNow;
		private Light Sun;
		private LensFlare Sun2;
		private bool _daynightcheck;
		

		// Use this for initialization
		void Start () {
				Sun = GetComponent<Light>();
				Sun2 = GetComponent<LensFlare>();
		}
		
		// Update is called once per frame
		void Update () {
				tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
				_tNow = tc.get_mNow();
				_sNow = tc.get_sNow();
				_daynightcheck = tc.get_daynightcheck();
				_dayMin2 = tc.get_dayMin2();
				_dayMinNow = tc.get_dayMinNow();
				

				if (_daynightcheck == true) {
						hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
						weatherID = hs.getWeatherID ();
						if (weatherID <= 621) {
								Sun.enabled = true;
					   Sun2.enabled = false;
								setDaylight ();
								slight.LookAt(target);
						} else {
								Sun.enabled = true;
					   Sun2.enabled = true;								
								setDaylight ();
								slight.LookAt(target);
						}
				} else {
						Sun.enabled = false;
					   Sun2.enabled = false;
				}
		}

		void setDaylight(){
				Vector3 pos = transform.position;
				float a = _dayMin2;
				float b = _dayMinNow + _sNow;
				// x runs linearly from -6 at minute 0 to 0 when elapsed time equals _dayMin2, and
				// y = 1.8 - 0.2336x², so the arc peaks at 1.8; at x=-3, y is about -0.30.
				float x = (-6 / a * b * -1 + -6);
				float y = (x * -1) * (x * -1) * -0.2336f + 1.8f;
				
				pos.x = x;
				pos.y = y;
				transform.position = pos;
		}
}
