/*
 * Sets the sky, sun, clouds, leaves, tree lights, stars and rain colour for rainy weather at the
 * current moment of the TimeControl clock. Start looks up the Sky, HomeSwitch and TimeControl
 * objects. initWeather then copies the clock values into fields and calls buildWeather, so it
 * depends on Start having run first. buildWeather picks a night or day phase from the day/night
 * flag, then picks a window by comparing the summed time against sunrise and sunset, interpolating
 * values across each fade window. Each helper finds every object with a given tag on each call and
 * passes one value to that object's component.
 */
using UnityEngine;

public class Rain : MonoBehaviour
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

	Color skycolor = new Color32(255, 255, 255, 255);

	/// <summary>
	/// initWeather and buildWeather read tc and sky, so both depend on these lookups; if no object
	/// of a type exists, the as-cast leaves the field null.
	/// </summary>
	void Start()
	{
		sky = FindObjectOfType( typeof( Sky ) ) as Sky;
		hs = FindObjectOfType( typeof( HomeSwitch ) ) as HomeSwitch;
		tc = FindObjectOfType( typeof( TimeControl ) ) as TimeControl;
	}

	public void initWeather()
	{
		// buildWeather reads only these copied fields, never TimeControl directly.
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

		// The three clock parts are added without scaling, and every window below compares this
		// sum directly with _tSunrise and _tSunset.
		aTime = _mNow + _sNow + _msNow;

		buildWeather();
	}

	void buildWeather()
	{
		// These run on every call before the phase test, so the sky colour is reset, flocks are
		// hidden, and the sky vector stays 190 unless a matched window sets its own.
		sky.Day.Color = skycolor;
		
		controlFlock(false);
		setSkyVector(190);

		// Night phase, in time order: before dawn, dawn fade, dusk fade, after dusk. A value of
		// exactly 0, or one from _tSunrise up to just before _tSunset, matches none of these
		// windows.
		if(_daynightcheck == false){
			float fadeBasic = 15f;
			float fadeSunset = 10f;

			// The window itself keeps _tSunrise - fadeBasic positive, so TimeOfDay ramps linearly
			// from 0 toward 4.5; with _tSunrise = 75 and aTime = 30 it is 4.5 / 60 * 30 = 2.25.
			if(aTime > 0 && aTime < _tSunrise - fadeBasic ){
				setSkyVector(190);
				sky.Cycle.TimeOfDay = 4.5f / (_tSunrise - fadeBasic) * aTime;

				sky.Day.RayleighMultiplier = 2;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0f;
				sky.Sun.Coloring = 0f;

				sunLight(0f);
				sunFlare(0f);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0f);
				starsRender(true);
				starsCount(20f);
				colorRain(50);
			}

			// Starts at the exact value the previous window excludes. fd counts down from 15 to 0
			// while fdnow counts up, so TimeOfDay goes from 4.5 to 5, clouds from 20 to 99, leaves
			// from 20 to 90 and rain from 50 to 255.
			if(aTime < _tSunrise && aTime + fadeBasic >= _tSunrise ){
				float fd = _tSunrise - aTime;
				float fdnow = fadeBasic - fd;
				setSkyVector(190);
				sky.Cycle.TimeOfDay = 4.5f + 0.5f / fadeBasic * fdnow ;
				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0f;
				// The int cast truncates: at fdnow = 7, 20 + 79 / 15 * 7 = 56.87 becomes 56.
				float vCloud = 20 + (79f / fadeBasic * fdnow );
				colorClouds((int)vCloud);
				
				sunLight(0f);
				sunFlare(0f);
				float vLeaves = 20 + (70f / fadeBasic * fdnow );
				colorLeaves((int)vLeaves);
				float lValue = 0.1f / fadeBasic * fdnow;
				lightTree(lValue);
				float stars;
				// Stars fade during the first ten units: fd = 15 gives 20, fd = 10 gives 10, and
				// from fd = 5 the count is 0 while rendering stays on.
				if(fd >=5f){
					stars = (20f / (fadeBasic - 5) * (fd - 5));
				}
				else {
					stars = 0f;
				}
				
				starsRender(true);
				starsCount(stars);
				float vRain = 50 + (205f / fadeBasic * fdnow );
				colorRain((int)vRain);
			}

			// Dusk runs the dawn curve backwards over fadeSunset units. fa is time since sunset
			// and fanow is time left, so at fa = 0 TimeOfDay is 5 and clouds are 99, falling to
			// 4.5 and 20 at fa = 10.
			if( aTime >= _tSunset && aTime <= _tSunset + fadeSunset ){
				float fa = aTime - _tSunset;
				float fanow = fadeSunset - fa;

				setSkyVector(210);
				sky.Cycle.TimeOfDay = 4.5f + 0.5f / fadeSunset * fanow ;

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0f;

				sunLight(0f);
				sunFlare(0f);

				float vCloud = 20 + (79f / fadeSunset * fanow );
				colorClouds((int)vCloud);

				float vLeaves = 20 + (70f / fadeSunset * fanow );
				colorLeaves((int)vLeaves);
				lightTree(0f);

				float stars;
				// Stars stay hidden until fa reaches 8, then climb to 20 at fa = 10; fa = 9 gives
				// 20 / 2 * 1 = 10.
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

			// This night branch starts exactly where the dusk window ends.
			if(aTime > _tSunset + fadeSunset){
				setSkyVector(210);
				sky.Cycle.TimeOfDay = 4.5f;

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.05f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0f;
				sky.Sun.Coloring = 0f;

				sunLight(0f);
				sunFlare(0f);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0f);
				starsCount(20f);
				starsRender(true);
				colorRain(50);
			}
		}

		// Day phase: sunrise fade, midday and sunset fade. The first two both match when aTime
		// equals _tSunrise + fadeNight, and the midday block runs later, so its values win.
		if(_daynightcheck == true) {
			controlFlock(false);
			float fadeDay = 15f;
			float fadeNight = 5f;
			float daySum = fadeDay + fadeNight;

			if(aTime >= _tSunrise && aTime <= _tSunrise + fadeNight ){
				float fn = aTime - _tSunrise;
				float fnnow = fadeNight - fn;

				setSkyVector(190);
				sky.Cycle.TimeOfDay = 5f ;

				sky.Day.RayleighMultiplier = 1;
				// Mie rises from 0.05 at sunrise to 0.5 after fadeNight, the value the midday
				// block holds.
				sky.Day.MieMultiplier = 0.05f + (0.45f / fadeNight * fn);
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0f;

				colorClouds(99);
				
				// During the first unit after sunrise the sun ramps to 0.6, leaves go from 90 to
				// 196 and tree light rises to 0.3. For the rest of the window tree light goes from
				// 0.3 to 0.5, so fn = 3 gives 0.3 + 0.2 / 4 * 2 = 0.4.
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
				// The angle grows from 190 as _dayMinNow + _sNow passes fadeNight, using those
				// clock fields rather than aTime. With _dayMin = 100 and _dayMinNow + _sNow = 45
				// it is 190 + 20 / 80 * 40 = 200. The divisor _dayMin - daySum must be positive
				// for the angle to grow.
				float skyAngle = 190 + (20f / (_dayMin - daySum) * (_dayMinNow + _sNow - fadeNight) );
				setSkyVector(skyAngle);
				sky.Cycle.TimeOfDay = 5f ;

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.5f;
				sky.Day.Brightness = 5;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 1f;
				sky.Sun.Coloring = 0f;

				sunLight(0.6f);
				sunFlare(0f);
				
				colorClouds(99);
				colorLeaves(196);
				lightTree(0.5f);
				starsRender(false);
				starsCount(0f);	
				colorRain(255);
			}

			// fd counts down the last fadeDay units before sunset; Mie falls from 0.5 at fd = 15
			// to 0.05 at fd = 0.
			if(aTime >= _tSunset - fadeDay && aTime < _tSunset ){
				float fd = _tSunset - aTime;
				float fdnow = fadeDay - fd;

				setSkyVector(210);
				sky.Cycle.TimeOfDay = 5f ;

				sky.Day.RayleighMultiplier = 1;
				sky.Day.MieMultiplier = 0.05f + (0.45f / fadeDay * fd);
				sky.Day.Brightness = 10;
				sky.Day.Haziness = 0.5f;
				sky.Sun.LightIntensity = 0.3f;
				sky.Sun.Coloring = 0f;
				colorClouds(99);
				
				// fdnow >= 14 means fd <= 1, so in the final unit sun, leaves, tree light and rain
				// all scale with fd. For example, fd = 0.5 gives sunlight 0.3, leaves 143, tree
				// light 0.15 and rain 177. Before that, tree light falls from 0.5 to 0.3 as fd
				// drops from 15 to 1.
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
	/// Each helper searches the scene by tag on every call, and every tagged object must carry the
	/// matching component; a tag with no objects makes the call do nothing.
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
		// Clouds and leaves get a grey with alpha 0; every caller passes 20 to 196, so the byte
		// cast stays in range.
		cloudcolor = new Color32((byte)ccolor, (byte)ccolor, (byte)ccolor, 0);
		GameObject[] cloud;
		cloud = GameObject.FindGameObjectsWithTag("Cloud");
		foreach(GameObject clouds in cloud)
		{
			clouds.GetComponent<Cloud>().setCloudColor(cloudcolor);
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
		// Rain is the only colour built with full alpha 255.
		raincolor = new Color32((byte)rcolor, (byte)rcolor, (byte)rcolor, 255);
		GameObject[] rain1;
		rain1 = GameObject.FindGameObjectsWithTag("Rain1");
		foreach(GameObject rains in rain1)
		{
			rains.GetComponent<Rain1>().setRainColor(raincolor);
		}
	}
}
