/*
 * Sets the scene's look for one weather preset from the current clock. initWeather snapshots
 * TimeControl readings and sunrise/sunset times and sums three of them into aTime. buildWeather
 * uses aTime to choose a time-of-day band, writes Sky parameters, and pushes grey levels,
 * intensities, star emission and rain colour to tagged scene objects through per-tag helpers.
 * Inside each band, values are ramped linearly with the time left or elapsed. Start must run
 * before initWeather, since it resolves the Sky and TimeControl references.
 */
using UnityEngine;

public class Mist : MonoBehaviour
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
    /// Sum of the minute, second and millisecond readings; band tests compare it with _tSunrise and
    /// _tSunset, so it must be on their scale.
    /// </summary>
    private float aTime;

    private int _nightMin, _nightMinNow, _dayMin, _dayMinNow;
    /// <summary>
    /// False selects the bands before sunrise and after sunset; true selects the bands from sunrise
    /// to sunset.
    /// </summary>
    private bool _daynightcheck;
    private int _tSunrise, _tSunset;

    /// <summary>
    /// Last colour sent to each group of tagged objects.
    /// </summary>
    private Color leavescolor;
    private Color cloudcolor;
    private Color raincolor;
    private Color snowcolor;

    /// <summary>
    /// Opaque bluish tint (138, 172, 255), written to sky.Day.Color at the start of every rebuild.
    /// </summary>
    private Color skycolor = new Color32(138, 172, 255, 255);

    private float sLigh;

    /// <summary>
    /// Resolves scene objects by type; a missing one leaves the field null, and initWeather then
    /// throws.
    /// </summary>
    void Start()
    {
        sky = FindObjectOfType(typeof(Sky)) as Sky;
        hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
        tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
    }

    /// <summary>
    /// Snapshots the clock and rebuilds the look once; the look changes only when this is called
    /// again.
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
    /// Bands use separate if blocks, so at a shared endpoint both blocks run and the later one
    /// wins. The defaults set first (tint, flock hidden, dome angle 190) are all that apply when no
    /// band matches, such as at aTime exactly 0.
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
            // Deep night: TimeOfDay scales from 0 toward 4.5 as aTime nears _tSunrise - ntime,
            // stars are drawn at full emission 100 and rain grey is 50.
            if (aTime > 0 && aTime < _tSunrise - ntime)//00:00 ~ nightstart
            {
                //Sky Control
                setSkyVector(190);
                sky.Cycle.TimeOfDay = (4.5f / (_tSunrise - ntime)) * aTime;
                sky.Day.RayleighMultiplier = 2.0f;
                sky.Day.MieMultiplier = 0.0f;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0;
                sky.Sun.Coloring = 0.5f;

                sunLight(0);
                sunFlare(0);

                //Coloring
                colorClouds(20);
                colorLeaves(20);
                lightTree(0.0f);

                //Stars__________
                starsRender(true);
                starsCount(100);
                colorRain(50);
            }
            // Pre-sunrise ramp: as lftimer climbs from 0 to 15, TimeOfDay goes from 4.5 to 6.0,
            // clouds from 20 to 170 and rain from 50 to 255, while Mie falls from 0.05 to 0.005 as
            // lstimer runs down.
            if (aTime < _tSunrise && (aTime+ntime) >= _tSunrise)//--night start
            {
                float lstimer = _tSunrise - aTime;
                float lftimer = ntime - lstimer;
                //Sky Control
                setSkyVector(190);
                sky.Cycle.TimeOfDay = 4.5f + (1.5f / ntime) * lftimer;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0.005f+(0.045f/ntime)*lstimer;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.3f;
                sky.Sun.Coloring = 0.5f;

                float ccolor = 20 + ((170 - 20) / ntime)*lftimer;
                colorClouds((int)ccolor);
                //Light Setting....
                sunLight(0);
                sunFlare(0);
                float lcolor = 20 + ((90 - 20) / ntime) * lftimer;
                colorLeaves((int)lcolor);
                float li = (0.1f / ntime) * lftimer;
                lightTree(li);

                //Stars__________
                float sStar; 
                // Stars fade with the time left before sunrise: lstimer 15 gives 100 and lstimer
                // 10 gives 50; from lstimer 5 on emission stays 0 while rendering stays on.
                if (lstimer >= 5)
                {
                    sStar = (100.0f / (ntime - 5.0f)) * (lstimer - 5.0f);
                }
                else { sStar = 0; }
                starsRender(true);
                starsCount(sStar);
                float rcolor = (50 + ((255 - 50) / ntime) * lftimer);
                colorRain((int)rcolor);
            }
            // After-sunset ramp over rtime: lftimer runs from 10 to 0, taking TimeOfDay from 6.0
            // to 4.5, Rayleigh from 3 to 2, sun colouring from 0.6 to 0.5, clouds from 150 to 20,
            // leaves from 90 to 20 and rain from 100 to 50.
            if (aTime >= _tSunset && aTime <= (_tSunset + rtime)) // day ending1
            {
                //Sky Control
                float ltimer = aTime - _tSunset;
                float lftimer = rtime - ltimer;
                setSkyVector(210);
                sky.Cycle.TimeOfDay = 4.5f + (1.5f / rtime) * lftimer;
                sky.Day.RayleighMultiplier = 2.0f + (1.0f / rtime) * lftimer;
                sky.Day.MieMultiplier = 0.0f;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.0f;
                sky.Sun.Coloring = 0.5f + (0.1f / rtime) * lftimer;

                //Cloud-----------
                sunLight(0);
                sunFlare(0);
                float ccolor = 20 + ((150 - 20) / rtime) * lftimer;
                colorClouds((int)ccolor);
                float lcolor = 20 + ((90 - 20) / rtime) * lftimer;
                colorLeaves((int)lcolor);
                lightTree(0.0f);

                //Stars__________
                float sStar;
                // Stars appear only in the last 2 units of this band: ltimer 8 gives 0, 9 gives 50
                // and 10 gives 100, which is the night value. Earlier in the band they are hidden
                // as well as at zero emission.
                if (ltimer >= 8.0f)
                {
                    sStar = (100.0f / (rtime - 8.0f)) * (ltimer - 8.0f);
                    starsRender(true);
                }
                else { sStar = 0; starsRender(false); }
                starsCount(sStar);
                float rcolor = (50 + ((100 - 50) / rtime) * lftimer);
                colorRain((int)rcolor);
            }
            // Night picks up where the fade ends.
            if (aTime > (_tSunset + rtime) )//night start
            {
                // Fixed night values, matching the end of the after-sunset ramp for most sky
                // settings and for stars.
                setSkyVector(210);
                //Sky Control
                sky.Cycle.TimeOfDay = 4.5f;
                sky.Day.RayleighMultiplier = 2.0f;
                sky.Day.MieMultiplier = 0.0f;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.0f;
                sky.Sun.Coloring = 0.5f;

                sunLight(0);
                sunFlare(0);
                colorClouds(20);
                colorLeaves(20);
                lightTree(0.0f);

                //Stars__________
                starsCount(100);
                starsRender(true);
                colorRain(50);
            }


        }//DayStart
        //------------------------------------------------------
        //NightStart
        
        if (_daynightcheck)
        {
            // Daylight uses rtime 5 for the sunrise ramp; dynitimer (20) is the time taken by the
            // sunrise and sunset ramps and is taken out of _dayMin for the daytime spreads below.
            controlFlock(false);
            float ntime = 15.0f, rtime = 5.0f;
            float dynitimer = ntime + rtime;
            // Sunrise ramp: TimeOfDay goes from 6.0 to 6.1, Mie from 0.005 to 0 and clouds from
            // 170 to 210 across rtime.
            if (aTime >= _tSunrise && aTime <= (_tSunrise + rtime))// rising1
            {
                float ltimer = aTime - _tSunrise;
                float lftimer = rtime - ltimer;
                                
                setSkyVector(190);
                // Sky Control
                sky.Cycle.TimeOfDay = 6f + (0.1f/rtime)*ltimer;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = (0.005f/rtime)*lftimer;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.5f;
                sky.Sun.LightIntensity = 0.3f;
                sky.Sun.Coloring = 0.5f;
                //Clouds
                float ccolor = 170+((210-170)/rtime)*ltimer;
                colorClouds((int)ccolor);

                // First unit after sunrise only. Example: ltimer 0.5 gives sun light 0.3, leaves
                // 90 + 53 = 143 and tree light 0.15.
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
                    // Tree light rises from 0.3 at ltimer 1 to 0.5 at ltimer 5, matching the
                    // daytime value.
                    float li = 0.3f + (0.2f / (rtime - 1)) * (ltimer - 1);
                    lightTree(li);
                }

                 //Stars__________
                starsRender(false);
                starsCount(0);
                colorRain(255);
            }
            // At exactly _tSunrise + rtime this band and the sunrise band both match; this one
            // runs later, so its values stand.
            if (aTime >= (_tSunrise+rtime) && aTime < (_tSunset - ntime))// day start -2pm
            {
                // Dome angle sweeps from 190 to 210 over the day span; _dayMin 720, _dayMinNow 355
                // and _sNow 0 give 190 + (20/700)*350 = 200.
                float skyAngle = 190 + (20 / (_dayMin - dynitimer))*(_dayMinNow + _sNow - rtime);
                setSkyVector(skyAngle);
                // Sky Control
                sky.Cycle.TimeOfDay = 6.1f;
                sky.Day.RayleighMultiplier = 1.0f;
                sky.Day.MieMultiplier = 0f;
                sky.Day.Brightness = 10;
                // With span S = _dayMin - 20 and elapsed e = _dayMinNow + _sNow - 5, haziness is
                // 0.3 + 0.2*(S - e)/S and sun intensity is 0.1 + 0.2*(S - e)/S, so both fall as
                // the day advances. Example: S 700 and e 350 give haziness 0.4 and intensity 0.2.
                sky.Day.Haziness = 0.3f + (0.2f/(_dayMin - dynitimer))*(_dayMin - dynitimer - (_dayMinNow + _sNow - rtime));
                sky.Sun.LightIntensity = 0.1f + (0.2f/(_dayMin - dynitimer))*(_dayMin - dynitimer -(_dayMinNow + _sNow - rtime));
                sky.Sun.Coloring = 0.5f;

                //Light Setting....
                sunLight(0.6f);
                sunFlare(0);
    
                //Cloud
                colorClouds(210);
                //Foliage Color
                colorLeaves(196);
                lightTree(0.5f);

                //Stars__________
                starsRender(false);
                starsCount(0);
                colorRain(255);
            }
            // Sunset ramp: gtimer counts down from 15 to 0 while rgtimer counts up. TimeOfDay goes
            // from 6.1 to 6.0, Rayleigh from 1 to 3, haziness from 0.3 to 0.5 and colouring from
            // 0.5 to 0.6. These end at the values the after-sunset band starts from.
            if (aTime >= (_tSunset - ntime) && aTime < _tSunset)//sunset......
            {
                float gtimer = _tSunset - aTime;
                float rgtimer = ntime - gtimer;

                setSkyVector(210);
                // Sky Control
                sky.Cycle.TimeOfDay = 6 + (0.1f/ntime)*gtimer;
                sky.Day.RayleighMultiplier = 1.0f+(2.0f/ntime)*rgtimer;
                sky.Day.MieMultiplier = 0f;
                sky.Day.Brightness = 10;
                sky.Day.Haziness = 0.3f + (0.2f / ntime) * rgtimer;
                sky.Sun.LightIntensity = 0.1f;
                sky.Sun.Coloring = 0.5f+(0.1f/ntime)*rgtimer;

                //Cloud
                colorClouds(210);
                // Final unit before sunset only (gtimer at most 1): sun, leaves and tree light
                // ramp down, and rain grey goes from 255 to 100; gtimer 0.5 gives 177.5, which is
                // truncated to 177.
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
                    float rcolor = (100 + 155 * gtimer);
                    colorRain((int)rcolor);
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
                    colorRain(255);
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
        // Each SkyDome-tagged object must carry a SkyDomeControl; otherwise GetComponent returns
        // null and the call throws.
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("SkyDome"))
        {
            myObj.GetComponent<SkyDomeControl>().setVector(sVector);
        }
    }


    //Light Controlers
    private void colorClouds(int ccolor)
    {
        // Grey level goes to all three channels with alpha 0. The byte cast is unchecked by
        // default, so values outside 0–255 would wrap; the callers here pass 20–210.
        cloudcolor = new Color32((byte)ccolor, (byte)ccolor, (byte)ccolor, 0);
        foreach (GameObject myObj in GameObject.FindGameObjectsWithTag("Cloud"))
        {
            myObj.GetComponent<Cloud>().setCloudColor(cloudcolor);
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
        // Flock visibility goes to the FlockControl on MainCamera-tagged objects; buildWeather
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
    /// Rain uses full alpha 255, unlike the cloud and leaf colours; the callers here pass 50–255.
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
