/*
 * Sets the scene's look for one weather preset from the current clock. initWeather copies time and
 * sunrise/sunset values from TimeControl and folds three of them into one time value. buildWeather
 * uses that value to pick a time-of-day band, writes sky parameters on the Sky component, and
 * pushes grey levels and intensities to tagged scene objects: sky dome, clouds, haze, leaves, tree
 * and sun lights, and stars. Helper methods look those objects up by tag on each call. Start must
 * have run before initWeather, because it resolves the Sky and TimeControl references the rest
 * depends on.
 */
using UnityEngine;

public class Fog : MonoBehaviour
{
    Sky sky;
    TimeControl tc;
    HomeSwitch hs;

    /// <summary>
    /// Clock values copied from TimeControl; they change only when initWeather is called again.
    /// </summary>
    private float _msNow, _sNow;
    private int _mNow;
    /// <summary>
    /// Sum of the minute, second and millisecond readings; every band test compares it with
    /// _tSunrise and _tSunset, so it must be on their scale.
    /// </summary>
    private float aTime;

    private int _nightMin, _nightMinNow, _dayMin, _dayMinNow;
    /// <summary>
    /// False selects the bands outside daylight (before sunrise and after sunset); true selects the
    /// bands from sunrise to sunset.
    /// </summary>
    private bool _daynightcheck;
    private int _tSunrise, _tSunset;

    /// <summary>
    /// Last colour sent to each group of tagged objects.
    /// </summary>
    private Color leavescolor;
    private Color cloudcolor;
    private Color raincolor;
    private Color fogcolor; 
    private Color snowcolor;

    /// <summary>
    /// Opaque white sky tint, written to sky.Day.Color at the start of every rebuild.
    /// </summary>
    private Color skycolor = new Color32(255, 255, 255, 255);

    private float sLigh;

    /// <summary>
    /// Resolves scene objects by type; if none is found, the field stays null and initWeather
    /// throws on first use.
    /// </summary>
    void Start()
    {
        sky = FindObjectOfType(typeof(Sky)) as Sky;
        hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
        tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
    }
        
    /// <summary>
    /// Snapshots the clock and rebuilds the whole look at once; nothing here runs per frame, so the
    /// look changes only when a caller invokes this again.
    /// </summary>
    public void initWeather()
    {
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

        aTime = _mNow + _sNow + _msNow;

        buildWeather();
    }

    /// <summary>
    /// Each band is guarded by its own if rather than else-if, so when two ranges share an endpoint
    /// both run and the later block's values win. The defaults set first (white tint, flock hidden,
    /// dome angle 190) are all that apply when no band matches, for example at aTime exactly 0.
    /// </summary>
    private void buildWeather()
    {
        sky.Day.Color = skycolor;
        controlFlock(false);
        setSkyVector(190);

        //DayStart----------------------------------------------
        if (!_daynightcheck)
        {
            float ntime = 15.0f, rtime = 10.0f;
            // Deep night before the pre-sunrise fade. TimeOfDay scales linearly from 0 toward 4.5:
            // with _tSunrise 360 the divisor is 345, so aTime 172.5 gives 2.25.
            if (aTime > 0 && aTime < _tSunrise - ntime)//00:00 ~ nightstart
            {
                //Sky Control
                setSkyVector(190);
                sky.Cycle.TimeOfDay = (4.5f / (_tSunrise - ntime)) * aTime;
                sky.Day.RayleighMultiplier = 2.0f;
                sky.Day.MieMultiplier = 0.05f;
                sky.Day.Brightness = 5;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0;
                sky.Sun.Coloring = 0.0f;

                sunLight(0);
                sunFlare(0);

                //Coloring
                colorClouds(20);
                colorLeaves(20);
                lightTree(0.0f);

                //Stars__________
                starsRender(false);
                starsCount(0);
                colorFog(110);
            }
            // Last ntime units before sunrise. lftimer counts up from 0 to 15 as sunrise nears, so
            // TimeOfDay goes from 4.5 to 5.0, clouds from 20 to 99, fog from 110 to 219 and tree
            // light from 0 to 0.1. Example: aTime 352 with sunrise 360 gives lstimer 8, lftimer 7,
            // and cloud grey 20 + 79/15*7 ≈ 56.9, which is truncated to 56.
            if (aTime < _tSunrise && (aTime+ntime) >= _tSunrise)//--night start
            {
                float lstimer = _tSunrise - aTime;
                float lftimer = ntime - lstimer;
                //Sky Control
                setSkyVector(190);
                sky.Cycle.TimeOfDay = 4.5f + (0.5f / ntime) * lftimer;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.05f;
                sky.Day.Brightness = 5;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.3f;
                sky.Sun.Coloring = 0.0f;

                float ccolor = 20 + ((99 - 20) / ntime)*lftimer;
                colorClouds((int)ccolor);
                //Light Setting....
                sunLight(0);
                sunFlare(0);
                float lcolor = 20 + ((90 - 20) / ntime) * lftimer;
                colorLeaves((int)lcolor);
                float li = (0.1f / ntime) * lftimer;
                lightTree(li);

                //Stars__________
                starsRender(false);
                starsCount(0);
                float fcolor = (110 + ((219 - 110) / ntime) * lftimer);
                colorFog((int)fcolor);
            }
            // First rtime units after sunset. lftimer counts down from 10 to 0, so TimeOfDay falls
            // from 5.0 to 4.5, clouds from 99 to 20, leaves from 90 to 20 and fog from 160 to 110,
            // carrying on from the fog value the sunset band ends at.
            if (aTime >= _tSunset && aTime <= (_tSunset + rtime)) // day ending1
            {
                //Sky Control
                float ltimer = aTime - _tSunset;
                float lftimer = rtime - ltimer;
                setSkyVector(210);
                sky.Cycle.TimeOfDay = 4.5f + (0.5f / rtime) * lftimer;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.05f;
                sky.Day.Brightness = 5;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.3f;
                sky.Sun.Coloring = 0.0f;

                //Cloud-----------
                sunLight(0);
                sunFlare(0);
                float ccolor = 20 + ((99 - 20) / rtime) * lftimer;
                colorClouds((int)ccolor);
                //Light Setting....
                float lcolor = 20 + ((90 - 20) / rtime) * lftimer;
                colorLeaves((int)lcolor);
                lightTree(0.0f);

                //Stars__________
                starsRender(false);
                starsCount(0);
                float fcolor = (110 + ((160 - 110) / rtime) * lftimer);
                colorFog((int)fcolor);
            }
            // This picks up right where the fade above stops.
            if (aTime > (_tSunset + rtime))//night start
            {
                // Fixed night values; stars are set to render, but their emission is set to 0.
                setSkyVector(210);
                //Sky Control
                sky.Cycle.TimeOfDay = 4.5f;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.05f;
                sky.Day.Brightness = 5;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.0f;
                sky.Sun.Coloring = 0.0f;

                sunLight(0);
                sunFlare(0);
                colorClouds(20);
                colorLeaves(20);
                lightTree(0.0f);

                //Stars__________
                starsCount(0);
                starsRender(true);
                colorFog(110);
            }


        }//DayStart
        //------------------------------------------------------
        //NightStart

        if (_daynightcheck)
        {
            // Daylight uses a shorter rtime (5) for the sunrise ramp; dynitimer (20) is the time
            // taken by the sunrise and sunset ramps, and it is taken out of _dayMin when the dome
            // angle is spread over the day.
            controlFlock(false);
            float ntime = 15.0f, rtime = 5.0f;
            float dynitimer = ntime + rtime;
            // Sunrise ramp: Mie scattering rises from 0.05 to 0.5 across rtime. In the first unit
            // after sunrise (ltimer up to 1), sun light ramps from 0 to 0.6, leaves from 90 to 196
            // and tree light from 0 to 0.3; the rest of the band holds the sun and leaves and
            // lifts tree light further.
            if (aTime >= _tSunrise && aTime <= (_tSunrise + rtime))// rising1
            {
                float ltimer = aTime - _tSunrise;
                float lftimer = rtime - ltimer;

                setSkyVector(190);
                // Sky Control
                sky.Cycle.TimeOfDay = 5.0f;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.05f + (0.45f / rtime) * ltimer;
                sky.Day.Brightness = 5;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.3f;
                sky.Sun.Coloring = 0.0f;

                //Clouds
                colorClouds(99);
                if (ltimer <= 1)
                {
                    // Sun Light...
                    float li = 0.6f * ltimer;
                    sunLight(li);
                    sunFlare(0);
                    //Coloring
                    float lcolor = (90 + 106 * ltimer);
                    colorLeaves((int)lcolor);
                    float li2 = 0.3f * ltimer;
                    lightTree(li2);
                }
                else
                {
                    sunLight(0.6f);
                    sunFlare(0);
                    colorLeaves(196);
                    // Goes from 0.3 at ltimer 1 to 0.5 at ltimer 5, matching the daytime value;
                    // ltimer 3 gives 0.3 + 0.05*2 = 0.4.
                    float li = 0.3f + (0.2f / (rtime - 1)) * (ltimer - 1);
                    lightTree(li);
                }

                 //Stars__________
                starsRender(false);
                starsCount(0);
                colorFog(219);
            }
            // At exactly _tSunrise + rtime both this band and the sunrise band match; this one
            // runs second, so its values stand.
            if (aTime >= (_tSunrise+rtime) && aTime < (_tSunset - ntime))// day start -2pm
            {
                // Dome angle sweeps from 190 to 210 across the day span. Example: _dayMin 720,
                // _dayMinNow 355 and _sNow 0 give 190 + (20/700)*350 = 200. dynitimer is a float,
                // so the division is not truncated to an integer.
                float skyAngle = 190 + (20 / (_dayMin - dynitimer))*(_dayMinNow + _sNow - rtime);
                setSkyVector(skyAngle);
                // Sky Control
                sky.Cycle.TimeOfDay = 5.0f;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.5f;
                sky.Day.Brightness = 5;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 1.0f;
                sky.Sun.Coloring = 0.0f;

                //Light Setting....
                sunLight(0.6f);
                sunFlare(0);

                //Cloud
                colorClouds(99);
                //Foliage Color
                colorLeaves(196);
                lightTree(0.5f);

                //Stars__________
                starsRender(false);
                starsCount(0);
                colorFog(219);
            }
            // Sunset ramp over the last ntime units before _tSunset; gtimer counts down from 15 to
            // 0, taking Mie from 0.5 to 0.05. Brightness is 10 in this band only.
            if (aTime >= (_tSunset - ntime) && aTime < _tSunset)//sunset......
            {
                float gtimer = _tSunset - aTime;
                float rgtimer = ntime - gtimer;

                setSkyVector(210);
                // Sky Control
                sky.Cycle.TimeOfDay = 5.0f;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.05f + (0.45f / ntime) * gtimer;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.3f;
                sky.Sun.Coloring = 0.0f;

                //Cloud
                colorClouds(99);
                // True only in the final unit before sunset (gtimer at most 1): sun light goes
                // from 0.6 to 0, leaves from 196 to 90, tree light from 0.3 to 0 and fog from 219
                // to 160. Example: gtimer 0.5 gives leaves 90 + 53 = 143 and fog 160 + 29.5, which
                // is truncated to 189.
                if (rgtimer >= 14)
                {
                    // Sun Light...
                    float li = 0.6f * gtimer;
                    sunLight(li);
                    sunFlare(0);
                    //Coloring
                    float lcolor = (90 + 106 * gtimer);
                    colorLeaves((int)lcolor);
                    float li2 = 0.3f * gtimer;
                    lightTree(li2);

                    float fcolor = (160 + 59 * gtimer);
                    colorFog((int)fcolor);
                }
                else
                {
                    sunLight(0.6f);
                    sunFlare(0);
                    colorLeaves(196);
                    // Tree light eases from 0.5 at gtimer 15 to 0.3 at gtimer 1, where the
                    // final-unit branch takes over at the same value.
                    float li = 0.3f + (0.2f / (ntime - 1)) * (gtimer - 1);
                    lightTree(li);

                    colorFog(219);
                }  

                //Stars__________
                starsRender(false);
                starsCount(0);
            }
        }//NightStart--
    }

    //Sky Controlers
    private void setSkyVector(float sVector)
    {
        // Every object tagged SkyDome must carry a SkyDomeControl; otherwise GetComponent returns
        // null and the call throws.
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("SkyDome"))
        {
            myObj.GetComponent<SkyDomeControl>().setVector(sVector);
        }
    }


    //Light Controlers
    private void colorClouds(int ccolor)
    {
        // The grey level goes to all three channels with alpha 0. The byte cast is unchecked by
        // default, so values outside 0–255 would wrap instead of clamping; the callers here stay
        // inside that range.
        cloudcolor = new Color32((byte)ccolor, (byte)ccolor, (byte)ccolor, 0);
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Cloud"))
        {
            myObj.GetComponent<Cloud>().setCloudColor(cloudcolor);
        }
    }
    /// <summary>
    /// Same grey-to-colour conversion as for clouds, sent to the Fogg component on each object
    /// tagged Haze.
    /// </summary>
    private void colorFog(int fcolor)
    {
        fogcolor = new Color32((byte)fcolor, (byte)fcolor, (byte)fcolor, 0);
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Haze"))
        {
            myObj.GetComponent<Fogg>().setFogColor(fogcolor);
        }
    }
    private void colorLeaves(int lcolor)
    {
        leavescolor = new Color32((byte)lcolor, (byte)lcolor, (byte)lcolor, 0);
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Leaves"))
        {
            myObj.GetComponent<LeavesLightControl>().setLeavesColor(leavescolor);
        }
    }
    /// <summary>
    /// Every TreeLight-tagged object receives the same intensity.
    /// </summary>
    private void lightTree(float intensity)
    {
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("TreeLight"))
        {
            myObj.GetComponent<TreeLight>().setLightIntensiry(intensity);
        }
    }
    private void sunLight(float intensity)
    {
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Sun"))
        {
            myObj.GetComponent<SunControl>().setLightIntensiry(intensity);
        }
    }
    /// <summary>
    /// With several Sun objects, sLigh keeps the reading from the last one the search returns.
    /// </summary>
    private void getSunLight()
    {
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Sun"))
        {
            sLigh = myObj.GetComponent<SunControl>().getLightIntensiry();
        }
    }
    private void sunFlare(float size)
    {
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Sun"))
        {
            myObj.GetComponent<SunControl>().setSunSize(size);
        }
    }
    
    //Animal Controlers
    private void controlFlock(bool fvisible)
    {
        // Flock visibility goes to the FlockControl on objects tagged MainCamera; buildWeather
        // passes false at both of its calls.
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("MainCamera"))
        {
            myObj.GetComponent<FlockControl>().setVisible(fvisible);
        }
    }
    /// <summary>
    /// Emission and rendering are set separately, so a band can draw stars at zero emission or hide
    /// them entirely.
    /// </summary>
    private void starsCount(float count)
    {
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Stars"))
        {
            myObj.GetComponent<StarBox>().setEmission(count);
        }
    }
    private void starsRender(bool opt)
    {
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Stars"))
        {
            myObj.GetComponent<StarBox>().setRender(opt);
        }
    }

    /// <summary>
    /// Unlike the other colour helpers, rain colour uses full alpha 255.
    /// </summary>
    private void colorRain(int rcolor)
    {
        raincolor = new Color32((byte)rcolor, (byte)rcolor, (byte)rcolor, (byte)255);
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Rain1"))
        {
            myObj.GetComponent<Rain1>().setRainColor(raincolor);
        }
    }
}
