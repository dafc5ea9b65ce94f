/*
 * Drives the scene's sky and lighting from the clock. initWeather copies the current minute,
 * sunrise, sunset and day flag out of TimeControl and folds the time into one minute-of-day value.
 * buildWeather then picks a time window and sets the Sky component and the tagged cloud, leaf,
 * tree light, sun, star, rain and camera objects to match. Inside each window values slide
 * linearly from one end to the other, and most neighbouring windows meet at the same values. Start
 * must have found TimeControl before initWeather runs, and TimeControl's Update must have run so
 * its values are no longer zero.
 */
using UnityEngine;

public class Dizzle : MonoBehaviour {
	
	//define variables
	private Sky sky;
	private TimeControl tc;
	private HomeSwitch hs;
	
	private float _msNow;
	private float _sNow;
	private int _mNow;
	/// <summary>
	/// Minute of the day plus a fraction of the current minute, e.g. 6:00:30 gives 360 + 0.5 =
	/// 360.5; every window in buildWeather compares against it.
	/// </summary>
	private float aTime;
	
	private int _nightMin;
	private int _nightMinNow;
	private int _dayMin;
	private int _dayMinNow;
	private bool _daynightcheck;
	private int _tSunrise;
	private int _tSunset;
	
	private Color leavescolor;
	private Color cloudcolor;
	private Color raincolor;
	private Color snowcolor;
	private Color skycolor = new Color32(138, 172, 255, 255);
	private float sLigh;
	
	// Use this for initialization
	void Start () {
		
		//assign variables
		sky=(Sky)FindObjectOfType(typeof(Sky));
		hs=(HomeSwitch)FindObjectOfType(typeof(HomeSwitch));
		tc=(TimeControl)FindObjectOfType(typeof(TimeControl));
		
	}
	
	/// <summary>
	/// Takes a snapshot, so the sky changes only when this is called again.
	/// </summary>
	public void initWeather()
	{
		
		_msNow=tc.get_msNow();
		_sNow=tc.get_sNow();
		_mNow=tc.get_mNow();
		
		_dayMin=tc.get_dayMin();
		_dayMinNow=tc.get_dayMinNow();
		
		_nightMin=tc.get_nightMin();
		_nightMinNow=tc.get_nightMinNow();
		
		_daynightcheck=tc.get_daynightcheck();
		
		_tSunrise=tc.get_tSunrise();
		_tSunset=tc.get_tSunset();
		
		// _sNow is seconds/60 and _msNow is milliseconds/100000, so together they add less than
		// one minute.
		aTime=_mNow+_sNow+_msNow;
		  
		buildWeather();
	}
	
	void buildWeather()
	{
		
		// The sky colour and dome vector are set on every call, whichever window applies.
		sky.Day.Color=skycolor;
		setSkyVector(190);
		
		if(!_daynightcheck)
		{
			controlFlock(false);	
			
			// Before dawn, TimeOfDay climbs from 0 to 4.5 between midnight and 15 minutes before
			// sunrise: with sunrise 360, aTime 172.5 gives 4.5/345*172.5 = 2.25. An aTime of
			// exactly 0 meets no night window.
			if(aTime>0 && aTime<(_tSunrise-15))
			{
				sky.Cycle.TimeOfDay=(4.5f/(_tSunrise-15))*aTime;
				sky.Day.RayleighMultiplier=2.0f;
				sky.Day.MieMultiplier=0.0f;
				sky.Day.Brightness=10;
				sky.Day.Haziness=0.5f;
				
				sky.Sun.LightIntensity=0f;
				sky.Sun.Coloring=0.5f;
				sunLight(0.0f);
				sunFlare(0f);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0.0f);
				
				starsRender(true);
				starsCount(100f);
				
				colorRain(50);
			}	
				
			// Dawn covers the last 15 minutes before sunrise. aM counts the minutes still to go
			// and sAM the minutes gone, so TimeOfDay runs 4.5 to 6, clouds 20 to 205 and rain 50
			// to 255. With sunrise 360 and aTime 355, aM = 5 and sAM = 10, giving TimeOfDay 5.5
			// and cloud grey 143.
			if(aTime<_tSunrise && (aTime+15)>=_tSunrise)
			{
				float aM=_tSunrise-(aTime);
				float sAM=15-aM;
				
				sky.Cycle.TimeOfDay=(4.5f+(1.5f/15)*sAM);
				sky.Day.RayleighMultiplier=1.0f;
				sky.Day.MieMultiplier=(0.005f+(0.045f/15)*aM);
				sky.Day.Brightness=10;
				sky.Day.Haziness=0.5f;
				
				sky.Sun.LightIntensity=0.3f;
				sky.Sun.Coloring=0.5f;
				float ccolor=20+(185f/15)*sAM;
				colorClouds((int)ccolor);
				sunLight(0.0f);
				sunFlare(0f);
				float lcolor=20+(70f/15)*sAM;
				colorLeaves((int)lcolor);
				float lightIn=0.1f/15*sAM;
				lightTree(lightIn);
				float stars;
				// Stars fade from 100 with 15 minutes to go down to 0 at 5 minutes, then stay at 0
				// while still rendered.
				if(aM>=5)
				{
					stars=(100f/(15-5))*(aM-5);
				}
				else
				{
					stars=0f;
				}
				starsRender(true);
				starsCount(stars);
				
				float rcolor=50+(205f/15)*sAM;
				colorRain((int)rcolor);
			}
			
			// Dusk covers the first 10 minutes after sunset: TimeOfDay 18 to 19.5, Rayleigh 3 to 2
			// and clouds 150 to 20. Its start matches the last values of the day's evening window.
			if(aTime>=_tSunset && aTime<=(_tSunset+10))
			{
				float aSince=aTime-_tSunset;
				float am=(10-aSince);
				
				sky.Cycle.TimeOfDay=(18+(1.5f/10)*aSince);
				sky.Day.RayleighMultiplier=((2f+(1f/10)*am));
				sky.Day.MieMultiplier=0.0f;
				sky.Day.Brightness=10;
				sky.Day.Haziness=0.5f;
				
				sky.Sun.LightIntensity=0f;
				sky.Sun.Coloring=(0.5f+(0.1f/10)*am);
				sunLight(0.0f);
				sunFlare(0f);
				float ccolor=20+(130f/10)*am;
				colorClouds((int)ccolor);
				float lcolor=20+(70f/10)*am;
				colorLeaves((int)lcolor);
				float lightIn=0.1f/10*am;
				lightTree(lightIn);
				
				float stars;
				// Stars stay hidden for six minutes, then count up to 100 at ten; aSince 8 gives
				// 100/4*2 = 50.
				if(aSince>=6)
				{
					stars=((100f/(10-6))*(aSince-6));
					starsRender(true);
				}
				else
				{
					stars=0f;
					starsRender(false);
				}
				starsCount(stars);
				
				float rcolor=50+(50f/10)*am;
				colorRain((int)rcolor);
			}
			
			// For the rest of the night TimeOfDay goes from 19.5 to 24 over the minutes left until
			// 1440: with sunset 1080, aTime 1260 gives 19.5 + 4.5/350*170 ≈ 21.69.
			if(aTime>(_tSunset+10))
			{
				sky.Cycle.TimeOfDay=(19.5f+(4.5f/(1440-_tSunset-10))*(aTime-_tSunset-10));
				sky.Day.RayleighMultiplier=2f;
				sky.Day.MieMultiplier=0.0f;
				sky.Day.Brightness=10;
				sky.Day.Haziness=0.5f;
				
				sky.Sun.LightIntensity=0f;
				sky.Sun.Coloring=0.5f;
				sunLight(0.0f);
				sunFlare(0f);
				colorClouds(20);
				colorLeaves(20);
				lightTree(0.0f);
				//stars and lightStars and starsCount
				starsCount(100f);
				starsRender(true);
				colorRain(50);
			}			
		}
		
		if(_daynightcheck)
		{
			// aMid is the length of the evening window and aMid2 that of the morning one; endAMid
			// is the minutes both take out of the main day window.
			float aMid=15;
			float aMid2=5;
			float endAMid=aMid+aMid2;
			// Morning covers sunrise to 5 minutes after: TimeOfDay 6 to 7, Mie 0.005 to 0 and
			// clouds 205 to 255, continuing dawn's end values.
			if(aTime>=_tSunrise && aTime<=(_tSunrise+aMid2))		
			{
				float aSince=aTime-_tSunrise;
				float am=(aMid2-aSince);
				
				sky.Cycle.TimeOfDay=6+(1f/aMid2)*aSince;
				sky.Day.RayleighMultiplier=1f;
				sky.Day.MieMultiplier=(0.005f/aMid2)*am;
				sky.Day.Brightness=10.0f;
				sky.Day.Haziness=0.5f;
			
				sky.Sun.LightIntensity=0.3f;
				sky.Sun.Coloring=0.5f;
				float ccolor=205+(50f/aMid2)*aSince;
				colorClouds((int)ccolor);
				// The first minute brings the sun in: light 0 to 0.6, flare 0.6 to 1 and leaves 90
				// to 155. The other four minutes take leaves to 255 and tree light from 0.3 to
				// 0.5, e.g. aSince 3 gives leaves 155 + 25*2 = 205.
				if(aSince<=1)
				{
					float sLight=(0.6f)*aSince;
					sunLight(sLight);
					float sFlare=(0.6f+0.4f*aSince);
					sunFlare(sFlare);
					float lcolor=90+(65)*aSince;
					colorLeaves((int)lcolor);
					float lightIn=0.3f*aSince;
					lightTree(lightIn);
				}
				else
				{
					sunLight(0.6f);
					sunFlare(1f);
					float lcolor=155+(100f/(aMid2-1))*(aSince-1);
					colorLeaves((int)lcolor);
					float lightIn=0.3f+0.2f/(aMid2-1)*(aSince-1);
					lightTree(lightIn);
					
				}
				controlFlock(false);
				//stars and lightStars
				starsRender(false);
				starsCount(0f);
				
				colorRain(255);
			}
			
			// In the main day both ends use endAMid, so TimeOfDay is 7 at sunrise+5 and 17 at
			// sunset-15. Meanwhile haziness falls from 0.5 to 0.3 and sun intensity from 0.3 to
			// 0.1. With sunrise 360 and sunset 1080, noon gives 7 + 10/700*355 ≈ 12.07. This is
			// the only window that shows the flock.
			if((aTime>=_tSunrise+aMid2) && aTime<(_tSunset-aMid))
			{
				sky.Cycle.TimeOfDay=(7+(10/(_dayMin-endAMid)*(_dayMinNow+_sNow-aMid2)));
				sky.Day.RayleighMultiplier=1f;
				sky.Day.MieMultiplier=0.0f;
				sky.Day.Brightness=10;
				
				sky.Day.Haziness=(0.3f+(0.2f/(_dayMin-endAMid)*(_dayMin-endAMid-(_dayMinNow+_sNow-aMid2))));
				
				sky.Sun.LightIntensity=0.1f+(0.2f/(_dayMin-endAMid)*(_dayMin-endAMid-(_dayMinNow+_sNow-aMid2)));
				sky.Sun.Coloring=0.5f;
				sunLight(0.6f);
				sunFlare(1f);
				colorClouds(255);
				colorLeaves(255);
				lightTree(0.5f);
				controlFlock(true);
				starsRender(false);
				starsCount(0f);
				colorRain(255);
			}
			
			// Evening covers the last 15 minutes of daylight. aS counts the minutes to sunset and
			// aT the minutes gone, so TimeOfDay runs 17 to 18, Rayleigh 1 to 3 and clouds 255 down
			// to 150.
			if(aTime>=(_tSunset-aMid) && aTime<_tSunset)
			{
				float aS=_tSunset-aTime;
				float aT=aMid-aS;
				sky.Cycle.TimeOfDay=17+((1/aMid)*(aT));
				sky.Day.RayleighMultiplier=(1+(2/aMid)*(aT));
				sky.Day.MieMultiplier=0.0f;
				sky.Day.Brightness=10;
				
				sky.Day.Haziness=(0.3f+(0.2f/aMid)*(aT));
				
				sky.Sun.LightIntensity=0.1f;
				sky.Sun.Coloring=(0.5f+(0.1f/aMid)*(aT));
				
				float ccolor=150+(105/aMid)*(aS);
				colorClouds((int)ccolor);
				
				// The last minute takes the sun out, mirroring the morning's first minute. Before
				// it, leaves fall from 255 to 165 and tree light from 0.5 to 0.3, e.g. aS 8 gives
				// leaves 165 + 90/14*7 = 210.
				if(aS<=1)
				{
					float sLight=(0.6f)*aS;
					sunLight(sLight);
					float sFlare=(0.6f+0.4f*aS);
					sunFlare(sFlare);
					float lcolor=90+(75)*aS;
					colorLeaves((int)lcolor);
					float lightIn=0.3f*aS;
					lightTree(lightIn);
					float rcolor=100+(155)*aS;
					colorRain((int)rcolor);
				}
				else
				{
					sunLight(0.6f);
					sunFlare(1f);
					float lcolor=165+(90f/(aMid-1))*(aS-1);
					colorLeaves((int)lcolor);
					float lightIn=0.3f+0.2f/(aMid-1)*(aS-1);
					lightTree(lightIn);
					colorRain(255);
				}
				controlFlock(false);
				starsRender(false);
				starsCount(0f);
			}
		}		
		
	}
	
	void setSkyVector(float sVector)
	{
		GameObject[] skyDome=GameObject.FindGameObjectsWithTag("SkyDome");
		foreach(GameObject dome in skyDome)
			{
			dome.GetComponent<SkyDomeControl>().setVector(sVector);
			}
	}
	
	/// <summary>
	/// Builds a grey from ccolor on all channels with alpha 0. Every Cloud-tagged object must carry
	/// a Cloud component, since the GetComponent result is used without a check. The callers keep
	/// ccolor within 0-255, so the byte cast does not wrap.
	/// </summary>
	void colorClouds(int ccolor)
	{
		cloudcolor = new Color32((byte)ccolor, (byte)ccolor, (byte)ccolor, 0);	
		GameObject[] clouds=GameObject.FindGameObjectsWithTag("Cloud");
		foreach(GameObject cloud in clouds)
			{
			cloud.GetComponent<Cloud>().setCloudColor(cloudcolor);
			}
	}
	
	void colorLeaves(int lcolor)
	{
		leavescolor= new Color32((byte)lcolor, (byte)lcolor, (byte)lcolor, 0);
		GameObject[] lLights=GameObject.FindGameObjectsWithTag("Leaves");
		foreach(GameObject lLight in lLights)
			{
			lLight.GetComponent<LeavesLightControl>().setLeavesColor(leavescolor);
			}
	}
	
	void lightTree(float intensity)
	{
		GameObject[] tLights=GameObject.FindGameObjectsWithTag("TreeLight");
		foreach(GameObject tLight in tLights)
		{
			tLight.GetComponent<TreeLight>().setLightIntensiry(intensity);
		}	
	}
	
	void sunLight(float intensity)
	{
		GameObject[] sLights=GameObject.FindGameObjectsWithTag("Sun");
		foreach(GameObject sLight in sLights)
		{
			sLight.GetComponent<SunControl>().setLightIntensiry(intensity);
		}	
	}
	
	/// <summary>
	/// With several Sun-tagged objects, sLigh ends up holding the value of the last one found.
	/// </summary>
	void getSunLight()
	{
		GameObject[] sLights=GameObject.FindGameObjectsWithTag("Sun");
		foreach(GameObject sLight in sLights)
		{
			sLigh=sLight.GetComponent<SunControl>().getLightIntensiry();
		}	
	}
	
	void sunFlare(float size)
	{
		GameObject[] sLights=GameObject.FindGameObjectsWithTag("Sun");
		foreach(GameObject sLight in sLights)
		{
			sLight.GetComponent<SunControl>().setSunSize(size);
		}			
	}
	
	/// <summary>
	/// Reaches the FlockControl through every MainCamera-tagged object.
	/// </summary>
	void controlFlock(bool fvisible)
	{
		GameObject[] camera=GameObject.FindGameObjectsWithTag("MainCamera");
		foreach(GameObject cam in camera)
			{
			cam.GetComponent<FlockControl>().setVisible(fvisible);
			}
	}
	
	void starsCount(float count)
	{
		GameObject[] stars=GameObject.FindGameObjectsWithTag("Stars");
		foreach(GameObject star in stars)
			{
			star.GetComponent<StarBox>().setEmission(count);
			}
	}
	
	void starsRender(bool opt)
	{
		GameObject[] stars=GameObject.FindGameObjectsWithTag("Stars");
		foreach(GameObject star in stars)
			{
			star.GetComponent<StarBox>().setRender(opt);
			}
	}
	
	/// <summary>
	/// Unlike clouds and leaves, rain keeps full alpha 255.
	/// </summary>
	void colorRain(int rcolor)
	{
		raincolor = new Color32((byte)rcolor, (byte)rcolor, (byte)rcolor, 255);	
		GameObject[] rains=GameObject.FindGameObjectsWithTag("Rain1");
		foreach(GameObject rain in rains)
			{
			rain.GetComponent<Rain1>().setRainColor(raincolor);
			}
	}
}
