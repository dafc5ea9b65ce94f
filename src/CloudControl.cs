/*
 * Keeps at most one cloud-layer object active, based on the cloud percentage that HomeSwitch
 * reports each frame. The percentage is sorted into bands ten wide, and each band enables its own
 * GameObject and disables the nine others. While the weather ID is negative, nothing is changed.
 */
using UnityEngine;

public class CloudControl : MonoBehaviour
{
		private HomeSwitch hs;
		private TimeControl tc;
		public GameObject Clouds00;
		public GameObject Clouds10;
		public GameObject Clouds20;
		public GameObject Clouds30;
		public GameObject Clouds40;
		public GameObject Clouds50;
		public GameObject Clouds60;
		public GameObject Clouds70;
		public GameObject Clouds80;
		public GameObject Clouds90;
		/// <summary>
		/// Whole-number cloud cover read every frame; the bands below treat 0 as clear and anything
		/// above 89 as the densest layer.
		/// </summary>
		private int _cloudPerc;
		private int _weatherID;
		/// <summary>
		/// True whenever some layer is active, and false only after a 0% reading.
		/// </summary>
		private bool _allClouds;

		void Start() {
				hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
		}

		void Update() {
				_cloudPerc = hs.getCloudsPerc();
				_weatherID = hs.getWeatherID();

				// A negative weather ID skips the whole block, so whichever layer was active in
				// the last frame stays active.
				if (_weatherID >= 0) {
						// A 0% reading turns every layer off; a negative percentage matches no
						// branch and also leaves the layers untouched.
						if (_cloudPerc == 0) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = false;
						} else if (_cloudPerc > 0 && _cloudPerc <= 9) {
								Clouds00.SetActive(true);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 9 && _cloudPerc <= 19 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(true);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 19 && _cloudPerc <= 29 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(true);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 29 && _cloudPerc <= 39 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(true);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 39 && _cloudPerc <= 49 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(true);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 49 && _cloudPerc <= 59 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(true);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;							
						} else if (_cloudPerc > 59 && _cloudPerc <= 69 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(true);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;	
						} else if (_cloudPerc > 69 && _cloudPerc <= 79 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(true);
								Clouds80.SetActive(false);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 79 && _cloudPerc <= 89 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(true);
								Clouds90.SetActive(false);
								_allClouds = true;
						} else if (_cloudPerc > 89 ) {
								Clouds00.SetActive(false);
								Clouds10.SetActive(false);
								Clouds20.SetActive(false);
								Clouds30.SetActive(false);
								Clouds40.SetActive(false);
								Clouds50.SetActive(false);
								Clouds60.SetActive(false);
								Clouds70.SetActive(false);
								Clouds80.SetActive(false);
								Clouds90.SetActive(true);
								_allClouds = true;
						}
				}
		}
}
