/*
 * Drives a dim storm sky from the clock and fires lightning flashes on a timer of their own.
 * initWeather reads the clock from TimeControl and calls buildWeather, which finds the night or
 * day window and sets the sky, the dome angle, clouds, leaves, tree lights, sun, stars and rain.
 * Separately, Start schedules Flash. Flash checks the weather ID from HomeSwitch and either starts
 * the Decay coroutine or reschedules itself, and Decay schedules Flash again when it ends. While
 * Decay runs it sets Lightning, which keeps buildWeather's day branch from overwriting the fading
 * Mie value.
 */
using UnityEngine;
using System.Collections;

public class Thunderstorm : MonoBehaviour {
	
	private Sky sky;
	private TimeControl tc;
	private HomeSwitch hs;
	private int _weatherID;
	private float _msNow;
	private float _sNow;
	private int _mNow;

	private float aTime;
	
	#region daytime
	
	private int _nightMin;
	private int _nightMinNow;
	private int _dayMin;
	private int _dayMinNow;
	private bool _daynightcheck;
	private int _tSunrise;
	private int _tSunset;
	
	#endregion
	
	/// <summary>
	/// White tint, set on the sky at the start of every buildWeather.
	/// </summary>
	private	Color skycolor = new Color32 (255, 255, 255, 255);
	private Color leavescolor;
	private Color cloudcolor;
	private Color raincolor;
	private Color snowcolor;
	private float sLigh;
		
		

    /// <summary>
    /// Bounds in seconds for one flash's fade, drawn in Decay.
    /// </summary>
    public float minDecayTime = .25f;		// thunder rolling time
    public float maxDecayTime = 1f;
    /// <summary>
    /// Bounds in seconds for the wait after a flash before the next weather check.
    /// </summary>
    public float maxInterval = 300;		// thunder lightning
    public float minInterval = 1;
    private float brightness = 50;
	/// <summary>
	/// The light that flashes and fades; initWeather also orbits it around the world origin.
	/// </summary>
	public Light LightningLight;		// lightning light and rotate
	/// <summary>
	/// True while Decay is fading a flash; the day branch of buildWeather reads it.
	/// </summary>
	private bool Lightning = false;

	void Start () {
        sky = FindObjectOfType(typeof(Sky)) as Sky;
		hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
		tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
		// Starts the Flash loop; with integer bounds of 1 and 1 the delay is one second.
		Invoke("Flash",Random.Range(1, 1));
	}
		
		public void initWeather() {
			// Turns the lightning light about the up axis through the world origin by
			// Time.deltaTime degrees on each call.
			LightningLight.transform.RotateAround(Vector3.zero, Vector3.up, Time.deltaTime);	
			
			// Check Time
			
			_msNow = tc.get_msNow ();
			_sNow = tc.get_sNow ();
			_mNow = tc.get_mNow ();
			_dayMin = tc.get_dayMin ();
			_dayMinNow = tc.get_dayMinNow ();
			_nightMin = tc.get_nightMin ();
			_nightMinNow = tc.get_nightMinNow ();
			_daynightcheck = tc.get_daynightcheck ();
			_tSunrise = tc.get_tSunrise();
			_tSunset = tc.get_tSunset();
			
			aTime = _mNow + _sNow + _msNow;
			
			buildWeather();
		}
		
	/// <summary>
	/// The 190 set here only stays when no window matches, since every window sets its own dome
	/// angle.
	/// </summary>
	private void buildWeather () {
		
		sky.Day.Color = skycolor;
		controlFlock(false);
		setSkyVector(190.0f);
		#region noon
		// Night set, using the same windows as in clear weather but dimmer: brightness 5, at most
		// 20 stars, and clouds never above 59.
		if(_daynightcheck == false) {
			float morningTime = 15;       // 아침이 시작되는 시간
			float eveningTime = 10;       // 저녁이 끝나는 시간
		
			// morning
			if(aTime > 0.0 && aTime < (_tSunrise-morningTime)) {
				setSkyVector(190.0f);
				sky.Cycle.TimeOfDay = (4.5f/((_tSunrise-morningTime))) * aTime;
				sky.Day.RayleighMultiplier = 2;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0;
				sky.Sun.Coloring = 0.0f;
				sunLight(0);
				sunFlare(0);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0);
				starsRender(true);
				starsCount(20);
				colorRain(50);
			}

			if(aTime < _tSunrise && (aTime + morningTime) >= _tSunrise) {
				float tran = _tSunrise - aTime;
				float tempnow = morningTime - tran;
				setSkyVector(190.0f);
				// TimeOfDay only moves from 4.5 to 5 here and clouds from 20 to 59, reaching the
				// day branch's fixed 5 and 59 at sunrise.
				sky.Cycle.TimeOfDay = 4.5f + (0.5f/morningTime)*tempnow;
				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0.0f;
				float ccolor = 20+(39f/morningTime)*tempnow;
				colorClouds((int)ccolor);
				sunLight(0);
				sunFlare(0);
				float lcolor = 20+(70f/morningTime)*tempnow;
				colorLeaves((int)lcolor);
				float li = (0.1f/morningTime)*tempnow;
				lightTree(li);
				float st;
				// Stars fade from 20 at tran 15 to 0 at tran 5; tran 10 gives 10.
				if (tran >= 5) {
					st = (20f/(morningTime-5))*(tran-5);
				}
				else {
					st = 0;	
				}
				starsRender(true);
				starsCount(st);
				float rcolor = 50+(205f/morningTime)*tempnow;
				colorRain((int)rcolor);
			}	
			
			
			// evening
			
			if(aTime >= _tSunset && aTime <= (_tSunset+eveningTime)) {
			
				float tempnow = aTime - _tSunset;
				float tran = eveningTime - tempnow;
				setSkyVector(210.0f);
				// Driven by tran, TimeOfDay runs back from 5 at sunset to 4.5, the late-night
				// value. Over the same span clouds go from 59 to 20, leaves from 90 to 20 and rain
				// from 100 to 50.
				sky.Cycle.TimeOfDay = 4.5f + (0.5f/eveningTime) *tran;
				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0.0f;
				sunLight(0);
				sunFlare(0);
				float ccolor = 20+(39f/eveningTime)*tran;
				colorClouds((int)ccolor);
				float lcolor = 20+(70f/eveningTime)*tran;
				colorLeaves((int)lcolor);
				lightTree(0);
				float st;
				if (tempnow >= 8) {
					// The count climbs to the night's 20 over the last two minutes: tempnow 9
					// gives 10.
					st = (20f/(eveningTime-8))*(tempnow-8);
					starsRender(true);
				}
				else {
					st = 0;
					starsRender(false);	
				}
				starsCount(st);
				float rcolor = 50+(50f/eveningTime)*tran;
				colorRain((int)rcolor);
			}
		
			if(aTime > _tSunset+eveningTime) {
				setSkyVector(210.0f);
				// Stays fixed at 4.5 through late night. MieMultiplier is not set here, so it
				// keeps its last value.
				sky.Cycle.TimeOfDay = 4.5f;
				sky.Day.RayleighMultiplier = 1;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0;
				sky.Sun.Coloring = 0.0f;
				sunLight(0);
				sunFlare(0);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0);
				starsCount(20);
				starsRender(true);
				colorRain(50);
			}
		}
		#endregion
		
		#region daylight
		if(_daynightcheck == true) {
			// Without braces this check covers only the Mie assignment, and the lines after it run
			// on every call. While Decay runs, Lightning is true and the fading Mie value is left
			// alone.
			if(Lightning == false)
					sky.Day.MieMultiplier = 0.05f;
					controlFlock(false);
					float lightmorning = 15;
					float lighteve = 5;
					float aroundday = lightmorning + lighteve;
			
					// At exactly _tSunrise+5 both this window and the main-day window run, and the
					// main-day values win.
					if(aTime >= _tSunrise && aTime <= _tSunrise + lighteve) {
						float tempnow = aTime - _tSunrise;
						float tran = lighteve - tempnow;
						setSkyVector(190.0f);
						sky.Cycle.TimeOfDay = 5;
						sky.Day.RayleighMultiplier = 1;
						sky.Day.Brightness = 5;
						sky.Day.Haziness = 0.5f;
						sky.Sun.LightIntensity = 0.3f;
						sky.Sun.Coloring = 0.0f;
						colorClouds(59);
						// In the first unit after sunrise the sun light ramps from 0 to 0.6, the
						// leaves from 90 to 196 and the tree light from 0 to 0.3. After that the
						// leaves hold at 196 and the tree light reaches 0.5 at tempnow 5. The
						// flare stays at 0 throughout.
						if(tempnow <= 1) {
							float li = 0.6f * tempnow;
							sunLight(li);
							sunFlare(0f);
							float lcolor = 90 + 106*tempnow;
							colorLeaves((int)lcolor);
							float li2 = 0.3f * tempnow;
							lightTree(li2);
						}
						else {
							sunLight(0.6f);
							sunFlare(0f);
							colorLeaves(196);
							float li = 0.3f + 0.2f/(lighteve-1)*(tempnow-1);
							lightTree(li);
						}
						starsRender(false);
						starsCount(0);
						colorRain(255);
					}
					
					if(aTime >=  (_tSunrise+lighteve) && aTime < _tSunset-lightmorning) {
					
						// Across the main day it tilts the dome from 190 to 210.
						float skyAngle = 190+(20f/(_dayMin-aroundday))*(_dayMinNow+_sNow-lighteve);
						setSkyVector(skyAngle);
						sky.Cycle.TimeOfDay = 5;
						sky.Day.RayleighMultiplier = 1;
						sky.Day.Brightness = 5;
						sky.Day.Haziness = 0.5f;
						// Sun intensity is 1 during the main day, against 0.3 in the windows on
						// either side.
						sky.Sun.LightIntensity = 1;
						sky.Sun.Coloring = 0.0f;
						sunLight(0.6f);
						sunFlare(0);
						colorClouds(59);
						colorLeaves(196);
						lightTree(0.5f);
						starsRender(false);
						starsCount(0);
						colorRain(255);
					}
			
					if(aTime >= (_tSunset-lightmorning) && aTime < _tSunset) {
						// tempnow is what is left before sunset and tran is what has passed.
						float tempnow = _tSunset - aTime;
						float tran = lightmorning - tempnow;
						setSkyVector(210.0f);
						sky.Cycle.TimeOfDay = 5;
						sky.Day.RayleighMultiplier = 1;
						sky.Day.MieMultiplier = 0.05f;
					
						sky.Day.Brightness = 5;
					
						sky.Day.Haziness = 0.5f;
					
						sky.Sun.LightIntensity = 0.3f;
					
						sky.Sun.Coloring = 0.0f;
						colorClouds(59);
						// Equivalent to tempnow <= 1, the last unit before sunset. There the sun
						// light falls to 0, the leaves go from 196 to 90 and the rain from 255 to
						// 100, meeting the dusk window's start. Before that, the tree light goes
						// from 0.5 at tempnow 15 down to 0.3.
						if(tran >= (lightmorning-1)) {
							float li = 0.6f * tempnow;
							sunLight(li);
							sunFlare(0f);
							float lcolor = 90 + 106*tempnow;
							colorLeaves((int)lcolor);
							float li2 = 0.3f * tempnow;
							lightTree(li2);
							float rcolor = 100+(155)*tempnow;
							colorRain((int)rcolor);
						}
						else {
							sunLight(0.6f);
							sunFlare(0f);
							colorLeaves(196);
							float li = 0.3f + 0.2f/(lightmorning-1)*(tempnow-1);
							lightTree(li);
							colorRain(255);
						}
						starsRender(false);
						starsCount(0);
					}
		}
		#endregion	
	}
	
	
    private void Flash()
    {
		// IDs 200-232, 900-902 and 906 upward start a flash: the light jumps to 2, the day Mie to
		// 1000 and the night haziness to 0, and Decay brings them back. Any other ID clears
		// Lightning and checks again after 2 or 3 seconds, because the integer Random.Range
		// excludes its upper bound.
		_weatherID = hs.getWeatherID();
		if((_weatherID >= 200 && _weatherID <= 232) 
		|| (_weatherID >= 900 && _weatherID <= 902) || (_weatherID >= 906)) {
			LightningLight.light.intensity = 2;
       		sky.Day.MieMultiplier = 1000;
        	sky.Night.Haziness = 0;
       		StartCoroutine("Decay");
		}
		else {
		    Lightning = false;
			Invoke("Flash",Random.Range(2, 4));	
		}	
    }
    private IEnumerator Decay()
    {
        // A new fade length is drawn for each flash, and t grows by frame time. Halfway through
        // the fade the Mie is about 500, the light 1 and the haziness 0.5.
        float decayTime = Random.Range(minDecayTime, maxDecayTime);
        float t = 0;

        while (t < decayTime)
        {
			// Set on each frame so that buildWeather's day branch leaves the Mie value to this
			// loop.
			Lightning = true;
            sky.Day.MieMultiplier = Mathf.Lerp(1000, 0.05f, t/decayTime);
			LightningLight.light.intensity = Mathf.Lerp(2,0, t/decayTime);
            sky.Night.Haziness = Mathf.Lerp(0, 1f, t/decayTime);

            t += Time.deltaTime;
            yield return null;
        }
		// Restores the resting storm values; the night haziness settles at 1.25, above the loop's
		// end value of 1.
		Lightning = false;
        sky.Day.MieMultiplier = 0.05f;
		LightningLight.light.intensity = 0;
        sky.Night.Haziness = 1.25f;

		// Keeps the cycle going: the next weather check comes minInterval to maxInterval seconds
		// later.
		Invoke("Flash", Random.Range(minInterval, maxInterval));
    }
	
	/// <summary>
	/// Each helper below finds every object with its tag at call time and calls one component on
	/// each; when no object has the tag, the call does nothing.
	/// </summary>
	void setSkyVector(float sVector) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("SkyDome");
		foreach (GameObject go in objects) {
			go.GetComponent<SkyDomeControl>().setVector(sVector);
		}
	}
	
	void colorClouds(int ccolor) {
		// The byte cast keeps the low eight bits, so values outside 0-255 wrap instead of
		// clamping. Cloud and leaf colours use alpha 0.
		cloudcolor = new Color32((byte)ccolor,(byte)ccolor,(byte)ccolor,(byte)0);
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Cloud");
		foreach (GameObject go in objects) {
			go.GetComponent<Cloud>().setCloudColor(cloudcolor);
		}
	}
	
	void colorLeaves(int lcolor) {
		leavescolor = new Color32((byte)lcolor,(byte)lcolor,(byte)lcolor,(byte)0);
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Leaves");
		foreach (GameObject go in objects) {
			go.GetComponent<LeavesLightControl>().setLeavesColor(leavescolor);
		}
	}
	
	void lightTree(float intensity) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("TreeLight");
		foreach (GameObject go in objects) {
			go.GetComponent<TreeLight>().setLightIntensiry(intensity);
		}
	}
	
	void sunLight(float intensity) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Sun");
		foreach (GameObject go in objects) {
			go.GetComponent<SunControl>().setLightIntensiry(intensity);
		}
	}
	
	/// <summary>
	/// With several Sun objects, sLigh ends up holding the last one's intensity.
	/// </summary>
	void getSunLight() {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Sun");
		foreach (GameObject go in objects) {
			sLigh = go.GetComponent<SunControl>().getLightIntensiry();
		}
	}
	
	void sunFlare(float size) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Sun");
		foreach (GameObject go in objects) {
			go.GetComponent<SunControl>().setSunSize(size);
		}
	}
	
	/// <summary>
	/// The flock component is looked up on objects tagged MainCamera; this file only ever hides it.
	/// </summary>
	void controlFlock(bool fvisible) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("MainCamera");
		foreach (GameObject go in objects) {
			go.GetComponent<FlockControl>().setVisible(fvisible);
		}
	}
	
	void starsCount(float count) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Stars");
		foreach (GameObject go in objects) {
			go.GetComponent<StarBox>().setEmission(count);
		}
	}
	void starsRender(bool opt) {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Stars");
		foreach (GameObject go in objects) {
			go.GetComponent<StarBox>().setRender(opt);
		}
	}
	
	void colorRain(int rcolor) {
		// Rain keeps full alpha; only the grey level changes.
		raincolor = new Color32((byte)rcolor,(byte)rcolor,(byte)rcolor,(byte)255);
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("Rain1");
		foreach (GameObject go in objects) {
			go.GetComponent<Rain1>().setRainColor(raincolor);
		}
	}
}
