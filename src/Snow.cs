/*
 * Sets sky, sun, clouds, snow, leaves, tree lights, stars and rain colour for snowy weather at the
 * current TimeControl moment, using a blue-tinted sky colour and its own curves. Start finds the
 * Sky, HomeSwitch and TimeControl objects. initWeather copies the clock into fields and calls
 * buildWeather, so it relies on Start having run. buildWeather chooses night or day from the flag,
 * then picks a window by comparing the summed time with sunrise and sunset, and interpolates
 * values across the fade windows. Helpers fetch tagged objects on every call and give each one
 * value.
 */
using UnityEngine;

public class Snow : MonoBehaviour
{
	private Sky sky;
	private TimeControl tc;
	private HomeSwitch hs;

	private float _msNow;
	private float _sNow;
	private int _mNow;
	private float aTime;
	private int _nightMin;
	private int _nightMinNow;
	private int _dayMin;
	private int _dayMinNow;
	private bool _daynightcheck;
	private int _tSunrise;
	private int _tSunset;

	Color leavescolor;
	Color cloudcolor;
	Color raincolor;
	Color snowcolor;
	float sLigh;

	Color skycolor = new Color32(138, 172, 255, 255);
	
	void Start()
	{
		sky = FindObjectOfType( typeof( Sky ) ) as Sky;
		hs = FindObjectOfType( typeof( HomeSwitch ) ) as HomeSwitch;
		tc = FindObjectOfType( typeof( TimeControl ) ) as TimeControl;
	}
	
	
	public void initWeather()
	{
		// buildWeather works only from these copied fields.
		_msNow = tc.get_msNow();
		_sNow = tc.get_sNow();
		_mNow = tc.get_mNow();
		_dayMin = tc.get_dayMin();
		_dayMinNow = tc.get_dayMinNow();
		_nightMin = tc.get_nightMin();
		_nightMinNow = tc.get_nightMinNow();
		_daynightcheck = tc.get_daynightcheck();
		_tSunrise = tc.get_tSunrise();
		_tSunset = tc.get_tSunset();

		// The sum of the three unscaled clock parts is the value every window compares with
		// _tSunrise and _tSunset.
		aTime = _mNow + _sNow + _msNow;

		buildWeather();
	}

	void buildWeather()
	{
		// Runs on every call before the phase test: the sky colour is reset, flocks are hidden,
		// and the vector is 190 unless a matched window sets its own.
		sky.Day.Color = skycolor;
		
		controlFlock(false);
		setSkyVector(190);

		if(_daynightcheck == false){
			float fadeBasic = 15f;
			float fadeSunset = 10f;

			// The window keeps _tSunrise - fadeBasic positive; TimeOfDay ramps from 0 toward 4.5
			// while stars stay at 10 and clouds and snow stay at 20.
			if(aTime > 0 && aTime < _tSunrise - fadeBasic ){
				setSkyVector(190);
				sky.Cycle.TimeOfDay = 4.5f / (_tSunrise - fadeBasic) * aTime;

				sky.Day.RayleighMultiplier = 2;
				sky.Day.MieMultiplier = 0f;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0f;
				sky.Sun.Coloring = 0.5f;

				sunLight(0f);
				sunFlare(0f);
				colorClouds(20);
				colorSnow(20);
				colorLeaves(20);
				lightTree(0f);
				starsRender(true);
				starsCount(10f);
				colorRain(50);
			}

			// Dawn fade: fd counts down from 15 to 0 before sunrise. TimeOfDay climbs from 4.5 to
			// 6, clouds and snow go from 20 to 170, and Mie falls from 0.05 to 0.005. At fdnow =
			// 6, snow is 20 + 150 / 15 * 6 = 80.
			if(aTime < _tSunrise && aTime + fadeBasic >= _tSunrise ){
				float fd = _tSunrise - aTime;
				float fdnow = fadeBasic - fd;
				setSkyVector(190);
				sky.Cycle.TimeOfDay = 4.5f + 1.5f / fadeBasic * fdnow ;

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.005f + ( (0.045f / fadeBasic) * fd);
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0.5f;

				float vCloud = 20 + (150f / fadeBasic * fdnow );
				colorClouds((int)vCloud);
				float vSnow = 20 + (150f / fadeBasic * fdnow );
				colorSnow((int)vSnow);
				
				sunLight(0f);
				sunFlare(0f);
				float vLeaves = 20 + (70f / fadeBasic * fdnow );
				colorLeaves((int)vLeaves);
				float lValue = 0.1f / fadeBasic * fdnow;
				lightTree(lValue);
				float stars;
				// Stars fall from 10 at fd = 15, matching the pre-dawn count, to 0 at fd = 5, and
				// stay 0 after that.
				if(fd >=5f){
					stars = (10f / (fadeBasic - 5) * (fd - 5));
				}
				else {
					stars = 0f;
				}
				
				starsRender(true);
				starsCount(stars);
				float vRain = 50 + (205f / fadeBasic * fdnow );
				colorRain((int)vRain);
			}

			// Dusk: fa is time since sunset and fanow is time left. At fa = 0, TimeOfDay is 6,
			// Rayleigh is 3 and Coloring is 0.6, the values the day-phase sunset fade ends at. By
			// fa = 10 they reach 4.5, 2 and 0.5.
			if( aTime >= _tSunset && aTime <= _tSunset + fadeSunset ){
				float fa = aTime - _tSunset;
				float fanow = fadeSunset - fa;

				setSkyVector(210);
				sky.Cycle.TimeOfDay = 4.5f + 1.5f / fadeSunset * fanow ;

				sky.Day.RayleighMultiplier = 2 + (1f / fadeSunset * fanow);
				sky.Day.MieMultiplier = 0f;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0f;
				sky.Sun.Coloring = 0.5f + (0.1f / fadeSunset * fanow);

				sunLight(0f);
				sunFlare(0f);

				// Clouds and snow drop from 150 at fa = 0 to 20 at fa = 10, the night level.
				float vCloud = 20 + (130f / fadeSunset * fanow );
				colorClouds((int)vCloud);
				float vSnow = 20 + (130f / fadeSunset * fanow );
				colorSnow((int)vSnow);
				float vLeaves = 20 + (70f / fadeSunset * fanow );
				colorLeaves((int)vLeaves);
				lightTree(0f);

				float stars;
				// Stars appear only from fa = 8 and reach 20 at fa = 10.
				if(fa >=8f){
					stars = (20f / (fadeSunset - 8))*(fa - 8);
					starsRender(true);
				}
				else {
					stars = 0;
					starsRender(false);
				}

				starsCount(stars);

				float vRain = 50 + (50f / fadeSunset * fanow );
				colorRain((int)vRain);
			}

			// Night begins right after the dusk window.
			if(aTime > _tSunset + fadeSunset){
				setSkyVector(210);
				sky.Cycle.TimeOfDay = 4.5f;

				sky.Day.RayleighMultiplier = 2;
				sky.Day.MieMultiplier = 0f;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0f;
				sky.Sun.Coloring = 0.5f;

				sunLight(0f);
				sunFlare(0f);
				colorClouds(20);
				colorSnow(20);
				colorLeaves(20);
				lightTree(0f);
				starsCount(10f);
				starsRender(true);
				colorRain(50);
			}
		}

		// Both the sunrise and midday windows match at aTime = _tSunrise + fadeNight; the midday
		// block runs later and decides the values.
		if(_daynightcheck == true) {
			controlFlock(false);
			float fadeDay = 15f;
			float fadeNight = 5f;
			float daySum = fadeDay + fadeNight;

			if(aTime >= _tSunrise && aTime <= _tSunrise + fadeNight ){
				float fn = aTime - _tSunrise;
				float fnnow = fadeNight - fn;

				setSkyVector(190);
				// Over fadeNight, TimeOfDay moves from 6 to 6.1 and Mie from 0.005 to 0, reaching
				// the midday block's fixed values, while clouds and snow go from 170 to 210.
				sky.Cycle.TimeOfDay = 6f + (0.1f / fadeNight * fn);

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.005f / fadeNight *fnnow;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0.5f;

				float vCloud = 170 + (40f / fadeNight * fn );
				colorClouds((int)vCloud);
				float vSnow = 170 + (40f / fadeNight * fn );
				colorSnow((int)vSnow);

				// During the first unit sunlight rises to 0.6 and leaves to 196. After that, tree
				// light goes from 0.3 to 0.5, so fn = 5 gives 0.3 + 0.2 / 4 * 4 = 0.5.
				if(fn <= 1f){
					float sLight = 0.6f * fn;
					sunLight(sLight);
					sunFlare(0f);
					float vLeaves = 90 + 106 * fn;
					colorLeaves((int)vLeaves);
					float lvTree = 0.3f * fn;
					lightTree(lvTree);
				}
				else {
					sunLight(0.6f);
					sunFlare(0);
					colorLeaves(196);
					float lvTree = 0.3f + ( 0.2f / (fadeNight - 1) * (fn - 1));
					lightTree(lvTree);
				}
				starsRender(false);
				starsCount(0f);
				colorRain(255);
			}

			if(aTime >= _tSunrise + fadeNight && aTime < _tSunset - fadeDay ){
				// Same sweep as the midday angle elsewhere: with _dayMin = 100 and _dayMinNow +
				// _sNow = 25 it is 190 + 20 / 80 * 20 = 195. The divisor _dayMin - daySum must be
				// positive.
				float skyAngle = 190 + (20f / (_dayMin - daySum) * (_dayMinNow + _sNow - fadeNight) );
				setSkyVector(skyAngle);
				sky.Cycle.TimeOfDay = 6.1f ;

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0f;
				sky.Day.Brightness = 10;
				// Haziness and sun intensity fall as the day progresses. With _dayMin = 100 and
				// the elapsed term at 0, haziness is 0.3 + 0.2 / 80 * 80 = 0.5.
				sky.Day.Haziness = 0.3f + (0.2f / (_dayMin - daySum) * (_dayMin - daySum - (_dayMinNow + _sNow - fadeNight) ) );
				// Uses the same remaining-time fraction as haziness, so intensity falls from 0.3
				// toward 0.1; with _dayMin = 100 and an elapsed term of 40 it is 0.1 + 0.2 / 80 *
				// 40 = 0.2.
				sky.Sun.LightIntensity = 0.1f + (0.2f / (_dayMin - daySum) * (_dayMin - daySum - (_dayMinNow + _sNow - fadeNight) ) );
				sky.Sun.Coloring = 0.5f;

				sunLight(0.6f);
				sunFlare(0f);
				
				colorClouds(210);
				colorSnow(210);
				colorLeaves(196);
				lightTree(0.5f);
				starsRender(false);
				starsCount(0f);	
				colorRain(255);
			}

			// Sunset fade: fd counts down from 15 to 0. TimeOfDay goes from 6.1 to 6, Rayleigh
			// from 1 to 3, haziness from 0.3 to 0.5 and Coloring from 0.5 to 0.6, while the sun
			// intensity stays at 0.1.
			if(aTime >= _tSunset - fadeDay && aTime < _tSunset ){
				float fd = _tSunset - aTime;
				float fdnow = fadeDay - fd;

				setSkyVector(210);
				sky.Cycle.TimeOfDay = 6f + ( 0.1f / fadeDay * fd );

				sky.Day.RayleighMultiplier = 1 + (2f / fadeDay * fdnow);
				sky.Day.MieMultiplier = 0f;
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.3f + (0.2f / fadeDay * fdnow);
				sky.Sun.LightIntensity = 0.1f;
				sky.Sun.Coloring = 0.5f + (0.1f / fadeDay * fdnow);
				
				colorClouds(210);
				colorSnow(210);
				
				// fdnow >= 14 means fd <= 1, so in the final unit sun, leaves, tree light and rain
				// shrink with fd. At fd = 1 they are 0.6, 196, 0.3 and 255, the same values the
				// other branch gives at fd = 1. Before that, tree light falls from 0.5 to 0.3.
				if(fdnow >= 14f) {
					float sLight = 0.6f * fd;
					sunLight(sLight);
					sunFlare(0f);
					float vLeaves = 90 + 106 * fd;
					colorLeaves((int)vLeaves);
					float lValue = 0.3f * fd;
					lightTree(lValue);
					float vRain = 100 + (155f * fd);
					colorRain((int)vRain);
				}
				else {
					sunLight(0.6f);
					sunFlare(0f);
					colorLeaves(196);
					float lValue = 0.3f + (0.2f / (fadeDay - 1) * (fd - 1));
					lightTree(lValue);
					colorRain(255);
				}
				starsRender(false);
				starsCount(0f);
			}
		}
	}

	/// <summary>
	/// Each helper looks up objects by tag on every call; every tagged object must carry the named
	/// component, and a tag with no objects makes the call do nothing.
	/// </summary>
	void setSkyVector(float sVector)
	{
		GameObject[] SkyDome;
		SkyDome = GameObject.FindGameObjectsWithTag("SkyDome");
		foreach(GameObject skydome in SkyDome){
			skydome.GetComponent<SkyDomeControl>().setVector(sVector);
		}
	}

	void colorClouds(int ccolor)
	{
		// Grey with alpha 0; callers pass 20 to 210, so the byte cast stays in range.
		cloudcolor = new Color32((byte)ccolor, (byte)ccolor, (byte)ccolor, 0);
		GameObject[] cloud;
		cloud = GameObject.FindGameObjectsWithTag("Cloud");
		foreach(GameObject clouds in cloud)
		{
			clouds.GetComponent<Cloud>().setCloudColor(cloudcolor);
		}	
	}

	void colorSnow(int scolor)
	{
		// Passes the raw grey level straight to each Snow1 component instead of building a
		// Color32.
		GameObject[] snow;
		snow = GameObject.FindGameObjectsWithTag("Snow1");
		foreach(GameObject snows in snow)
		{
			snows.GetComponent<Snow1>().setSnowColor(scolor);
		}
	}
	
	void colorLeaves(int lcolor)
	{
		leavescolor = new Color32((byte)lcolor, (byte)lcolor, (byte)lcolor, 0);
		
		GameObject[] leaves;
		leaves = GameObject.FindGameObjectsWithTag("Leaves");
		foreach(GameObject leave in leaves)
		{
			leave.GetComponent<LeavesLightControl>().setLeavesColor(leavescolor);
		}
	}

	void lightTree(float intensity)
	{
		GameObject[] treelight;
		treelight = GameObject.FindGameObjectsWithTag("TreeLight");
		foreach(GameObject tlight in treelight)
		{
			tlight.GetComponent<TreeLight>().setLightIntensiry(intensity);
		}
	}

	void sunLight(float intensity)
	{
		GameObject[] sun;
		sun = GameObject.FindGameObjectsWithTag("Sun");
		foreach(GameObject suns in sun){
			suns.GetComponent<SunControl>().setLightIntensiry(intensity);
		}
	}

	void getSunLight()
	{
		GameObject[] sun;
		sun = GameObject.FindGameObjectsWithTag("Sun");
		foreach(GameObject suns in sun){
			sLigh = suns.GetComponent<SunControl>().getLightIntensiry();
		}
	}

	void sunFlare(float size)
	{
		GameObject[] sun;
		sun = GameObject.FindGameObjectsWithTag("Sun");
		foreach(GameObject suns in sun){
			suns.GetComponent<SunControl>().setSunSize(size);
		}
	}

	/// <summary>
	/// Every call site in this class passes false.
	/// </summary>
	void controlFlock(bool fvisible)
	{
		GameObject[] camera;
		camera = GameObject.FindGameObjectsWithTag("MainCamera");
		foreach(GameObject mainCamera in camera){
			mainCamera.GetComponent<FlockControl>().setVisible(fvisible);
		}
	}

	void starsCount(float count)
	{
		GameObject[] stars;
		stars = GameObject.FindGameObjectsWithTag("Stars");
		foreach(GameObject starBox in stars){
			starBox.GetComponent<StarBox>().setEmission(count);
		}
	}

	void starsRender(bool opt)
	{
		GameObject[] stars;
		stars = GameObject.FindGameObjectsWithTag("Stars");
		foreach(GameObject starBox in stars){
			starBox.GetComponent<StarBox>().setRender(opt);
		}	
	}

	void colorRain(int rcolor)
	{
		// Rain keeps full alpha 255, unlike the cloud and leaf colours.
		raincolor = new Color32((byte)rcolor, (byte)rcolor, (byte)rcolor, 255);
		GameObject[] rain1;
		rain1 = GameObject.FindGameObjectsWithTag("Rain1");
		foreach(GameObject rains in rain1)
		{
			rains.GetComponent<Rain1>().setRainColor(raincolor);
		}
	}
}
