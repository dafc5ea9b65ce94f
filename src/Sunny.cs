/*
 * Drives the sky and scene lighting for clear weather from the current time of day. initWeather
 * reads the clock and the sunrise and sunset figures from the TimeControl found in Start, picks a
 * sky tint from its count argument, and hands off to buildWeather. buildWeather finds the time
 * window that aTime falls in, sets the sky's cycle, scattering and sun values, and pushes matching
 * values to clouds, leaves, tree lights, sun, flock, stars and rain through the tag-based helpers.
 * Start must run before initWeather, because every later call uses the objects it looks up.
 */
using UnityEngine;

public class Sunny : MonoBehaviour {
		
	
	private Sky sky;
	private TimeControl tc;
	private HomeSwitch hs;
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
	/// Current sky tint. The nine presets below run from deep blue (0,74,255) to pale blue
	/// (138,172,255), and initWeather copies one of them here.
	/// </summary>
	private	Color skycolor = new Color32 (0, 74, 255, 255);
	private Color sky1color = new Color32 (0, 74, 255, 255);
	private Color	sky2color = new Color32 (17, 86, 255, 255);
	private Color	sky3color = new Color32 (35, 99, 255, 255);
	private Color	sky4color = new Color32 (52, 111, 255, 255);
	private Color	sky5color = new Color32 (69, 123, 255, 255);
	private Color	sky6color = new Color32 (86, 136, 255, 255);
	private Color	sky7color = new Color32 (104, 148, 255, 255);
	private Color	sky8color = new Color32 (121, 160, 255, 255);
	private Color	sky9color = new Color32 (138, 172, 255, 255);
	
	private Color leavescolor;
	private Color cloudcolor;
	private Color raincolor;
	private Color snowcolor;
	private float sLigh;


	void Start () {
		sky = FindObjectOfType(typeof(Sky)) as Sky;	
		hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
		tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
	}
	
	
	/// <summary>
	/// The time values are read again on every call, so each call reflects the clock at that
	/// moment; ccountcolor only picks the tint.
	/// </summary>
	public void initWeather (int ccountcolor) {
		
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
		
		// The single clock position that every window in buildWeather compares against _tSunrise
		// and _tSunset; the late-night formula treats 1440 as its end.
		aTime = _mNow + _sNow + _msNow;
		
		// Bands are inclusive at the top: 0 and 10 give sky1color, 35 gives sky4color, and 81 and
		// above give sky9color. A negative count matches no band and keeps the previous tint.
		if ((ccountcolor >= 0) && (ccountcolor <= 10)) {
			skycolor = sky1color;	
		}
			if ((ccountcolor > 10) && (ccountcolor <= 20)) {
			skycolor = sky2color;	
		}
			if ((ccountcolor > 20) && (ccountcolor <= 30)) {
			skycolor = sky3color;	
		}
			if ((ccountcolor > 30) && (ccountcolor <= 40)) {
			skycolor = sky4color;	
		}
		if ((ccountcolor > 40) && (ccountcolor <= 50)) {
			skycolor = sky5color;	
		}
			if ((ccountcolor > 50) && (ccountcolor <= 60)) {
			skycolor = sky6color;	
		}
			if ((ccountcolor > 60) && (ccountcolor <= 70)) {
			skycolor = sky7color;	
		}
			if ((ccountcolor > 70) && (ccountcolor <= 80)) {
			skycolor = sky8color;	
		}
		if (ccountcolor > 80) {
			skycolor = sky9color;	
		}
		
		buildWeather();
		
	}
	
	/// <summary>
	/// _daynightcheck selects the night or the day set of windows. The windows in each set cover
	/// separate spans of aTime, and an aTime that matches none leaves the sky as the last call set
	/// it.
	/// </summary>
	private void buildWeather () {
		sky.Day.Color = skycolor;
		
		// Clear weather keeps the dome at 190 in every window.
		setSkyVector(190.0f);
		
		#region noon
		// Night set: before the dawn ramp, the dawn ramp itself (the 15 before sunrise), the dusk
		// ramp (the 10 after sunset) and late night.
		if(_daynightcheck == false) {
			controlFlock(false);
			float morningTime = 15;       // 아침이 시작되는 시간
			float eveningTime = 10;       // 저녁이 끝나는 시간
		
			// morning
			if(aTime > 0.0 && aTime < (_tSunrise-morningTime)) {
				// Climbs from 0 toward 4.5, which it reaches where the dawn ramp begins; with
				// _tSunrise 360, aTime 172.5 gives 2.25.
				sky.Cycle.TimeOfDay = (4.5f/((_tSunrise-morningTime))) * aTime;
				sky.Day.RayleighMultiplier = 2;
				sky.Day.MieMultiplier = 0;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0;
				sky.Sun.Coloring = 0.5f;
				sunLight(0);
				sunFlare(0);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0);
				starsRender(true);
				starsCount(100);
				colorRain(50);
			}
			
			// tran counts down to sunrise (15 to 0) and tempnow counts up (0 to 15). TimeOfDay
			// runs from 4.5 to 6, clouds from 20 to 205, leaves from 20 to 90 and rain from 50 to
			// 255, which are the sunrise window's starting values.
			if(aTime < _tSunrise && (aTime + morningTime) >= _tSunrise) {
				float tran = _tSunrise - aTime;
				float tempnow = morningTime - tran;
				
				sky.Cycle.TimeOfDay = 4.5f + (1.5f/morningTime)*tempnow;
				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.005f+(0.045f/morningTime)*tran;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0.5f;
				float ccolor = 20+(185f/morningTime)*tempnow;
				colorClouds((int)ccolor);
				sunLight(0);
				sunFlare(0);
				float lcolor = 20+(70f/morningTime)*tempnow;
				colorLeaves((int)lcolor);
				float li = (0.1f/morningTime)*tempnow;
				lightTree(li);
				float st;
				// Stars fade over the first ten: tran 15 gives 100 and tran 10 gives 50, and from
				// tran 5 on the count is 0.
				if (tran >= 5) {
					st = (100f/(morningTime-5))*(tran-5);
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
			
				// tempnow counts up from sunset and tran counts down from 10, so TimeOfDay goes
				// from 18 to 19.5 and Rayleigh from 3 to 2. At sunset the clouds are 150, the
				// leaves 90 and the rain 100, which is where the day branch ends.
				float tempnow = aTime - _tSunset;
				float tran = eveningTime - tempnow;
				sky.Cycle.TimeOfDay = 18 + (1.5f/eveningTime) *tempnow;
				sky.Day.RayleighMultiplier = 2+(1f/eveningTime)*tran;
				sky.Day.MieMultiplier = 0;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0;
				sky.Sun.Coloring = 0.5f+(0.1f/eveningTime)*tran;
				sunLight(0);
				sunFlare(0);
				float ccolor = 20+(130f/eveningTime)*tran;
				colorClouds((int)ccolor);
				float lcolor = 20+(70f/eveningTime)*tran;
				colorLeaves((int)lcolor);
				float li = (0.1f/eveningTime)*tran;
				lightTree(li);
				float rcolor = 50+(50f/eveningTime)*tran;
				colorRain((int)rcolor);
				float st;
				if (tempnow >= 6) {
					// The count climbs to the night's 100 over the last four minutes: tempnow 8
					// gives 50.
					st = (100f/(eveningTime-6))*(tempnow-6);
					starsRender(true);
				}
				else {
					st = 0;
					starsRender(false);	
				}
				starsCount(st);
			}
		
			// Exactly at _tSunset+eveningTime the dusk window has already handled the frame, so
			// the two windows do not overlap.
			if(aTime > _tSunset+eveningTime) {
				// Spreads 19.5 to 24 over the span up to 1440. With _tSunset 1080, aTime 1265
				// gives 19.5 + 4.5/350*175 = 21.75.
				sky.Cycle.TimeOfDay = 19.5f + (4.5f/(1440-_tSunset-eveningTime)) * (aTime - _tSunset-eveningTime);
				sky.Day.RayleighMultiplier = 2;
				sky.Day.MieMultiplier = 0;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0;
				sky.Sun.Coloring = 0.5f;
				sunLight(0);
				sunFlare(0);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0);
				starsCount(100);
				starsRender(true);
				colorRain(50);
			}
		}
		#endregion
		
		#region daylight
		
		// Day set: a sunrise window 5 long, the main day, and the 15 before sunset. At exactly
		// _tSunrise+5 both the first and second windows run, and the second one's values win
		// because it runs later.
		if(_daynightcheck == true) {
					
			float lightmorning = 15;
			float lighteve = 5;
			float aroundday = lightmorning + lighteve;
			
			if(aTime >= _tSunrise && aTime <= _tSunrise + lighteve) {
				float tempnow = aTime - _tSunrise;
				float tran = lighteve - tempnow;
				sky.Cycle.TimeOfDay = 6 + (1.0f/lighteve) * tempnow;
				sky.Day.RayleighMultiplier = 1;
				// Mie falls from 0.005 at sunrise to 0 at the end of the window, and clouds
				// brighten from 205 to 255.
				sky.Day.MieMultiplier = 0.005f / lighteve * tran;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0.5f;
				float ccolor = (255f - 50f) + (50f/lighteve) * tempnow;
				colorClouds((int)ccolor);
				// In the first unit after sunrise the sun light ramps from 0 to 0.6, the flare
				// from 0.6 to 1, the leaves from 90 to 155 and the tree light from 0 to 0.3. The
				// else branch carries the leaves on to 255 and the tree light to 0.5 by tempnow 5.
				if(tempnow <= 1) {
					float li = 0.6f * tempnow;
					sunLight(li);
					float sflare = 0.6f + 0.4f * tempnow;
					sunFlare(sflare);
					float lcolor = 90 + 65*tempnow;
					colorLeaves((int)lcolor);
					float li2 = 0.3f * tempnow;
					lightTree(li2);
				}
				else {
					sunLight(0.6f);
					sunFlare(1f);
					float lcolor = 155f + 100f/(lighteve-1) * (tempnow -1);
					colorLeaves((int)lcolor);
					float li = 0.3f + 0.2f/(lighteve-1)*(tempnow-1);
					lightTree(li);
				}
				controlFlock(false);
				starsRender(false);
				starsCount(0);
				colorRain(255);
			}
					
			if(aTime >=  (_tSunrise+lighteve) && aTime < _tSunset-lightmorning) {
				// Progress here comes from _dayMinNow and _sNow rather than aTime, over a span of
				// _dayMin-20. With _dayMin 600 and _dayMinNow+_sNow 295, progress is 290 of 580,
				// which gives TimeOfDay 12, haziness 0.4 and sun intensity 0.2.
				sky.Cycle.TimeOfDay = 7 + (10f/(_dayMin-aroundday)) * (_dayMinNow+_sNow-lighteve);
				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.3f + 0.2f/(_dayMin-aroundday) * (_dayMin-aroundday-(_dayMinNow+_sNow-lighteve));
				sky.Sun.LightIntensity = 0.1f + 0.2f/(_dayMin-aroundday) * (_dayMin-aroundday-(_dayMinNow+_sNow-lighteve));
				sky.Sun.Coloring = 0.5f;
				sunLight(0.6f);
				sunFlare(1);
				colorClouds(255);
				colorLeaves(255);
				lightTree(0.5f);
				// This is the only window that shows the flock; every other window hides it.
				controlFlock(true);
				starsRender(false);
				starsCount(0);
				colorRain(255);
			}
			
			if(aTime >= (_tSunset-lightmorning) && aTime < _tSunset) {
				// tempnow is what is left before sunset (15 to 0) and tran is what has passed.
				// TimeOfDay goes from 17 to 18, Rayleigh from 1 to 3 and clouds from 255 down to
				// 150.
				float tempnow = _tSunset - aTime;
				float tran = lightmorning - tempnow;
				 sky.Cycle.TimeOfDay = 17 + (1f/lightmorning) * tran;
				sky.Day.RayleighMultiplier = 1+(2f/lightmorning)*tran;
				sky.Day.MieMultiplier = 0;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.3f + 0.2f/lightmorning * tran;
				sky.Sun.LightIntensity = 0.1f;
				sky.Sun.Coloring = 0.5f+(0.1f/lightmorning)*tran;
				float ccolor = (255f-105f)+(105f/lightmorning)*tempnow;
				colorClouds((int)ccolor);
				// In the last unit before sunset the sun light drops to 0, the leaves fall from
				// 165 to 90 and the rain from 255 to 100, meeting the dusk window's start. Before
				// that, the leaves run from 255 at tempnow 15 down to 165.
				if(tempnow <= 1) {
					float li = 0.6f * tempnow;
					sunLight(li);
					float sflare = 0.6f + 0.4f * tempnow;
					sunFlare(sflare);
					float lcolor = 90 + 75*tempnow;
					colorLeaves((int)lcolor);
					float li2 = 0.3f * tempnow;
					lightTree(li2);
					float rcolor = 100+(155)*tempnow;
					colorRain((int)rcolor);
				}
				else {
					sunLight(0.6f);
					sunFlare(1f);
					float lcolor = 165 + 90f/(lightmorning-1) * (tempnow -1);
					colorLeaves((int)lcolor);
					float li = 0.3f + 0.2f/(lightmorning-1)*(tempnow-1);
					lightTree(li);
					colorRain(255);
				}
				controlFlock(false);
				starsRender(false);
				starsCount(0);
			}
		
		}
		#endregion
		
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
		// clamping. Cloud and leaf colours use alpha 0, while rain uses 255.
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
	/// The flock component is looked up on objects tagged MainCamera.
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
	/// <summary>
	/// Rendering is switched separately from the emission count, and the windows set both.
	/// </summary>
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
