/*
 * Drives the scene's weather each frame by reading a weather ID and a cloud percentage from
 * HomeSwitch, then switching precipitation particles, lightning and one of ten cloud layers to
 * match. Update runs in a fixed order: it reads the day/night flag and time values from
 * TimeControl, reads the weather inputs, updates the weather icon through iddIcon_pos, then calls
 * buildWeather. buildWeather matches the ID against ranges, asks every object tagged Weather to
 * initialise the matching weather component, and calls buildClouds to pick the cloud layer.
 * screenDebug can print sky and time values to on-screen text, but Update passes false, so nothing
 * is printed.
 */
using UnityEngine;

public class Engine : MonoBehaviour
{
    /// <summary>
    /// Read only by screenDebug for the time-of-day, scattering, brightness and sun readouts.
    /// </summary>
    private Sky sky;
    /// <summary>
    /// Only its Y Euler angle is used, as the rotation readout in screenDebug.
    /// </summary>
    public Transform _dome;

    /// <summary>
    /// Start finds these once and Update calls them every frame, so each must exist in the scene
    /// before Start runs.
    /// </summary>
    private TimeControl tc;
    private HomeSwitch hs;
    private iddIcon_pos id;

    /// <summary>
    /// buildWeather turns these on and off as a set, so each weather branch leaves exactly the
    /// particles it wants active.
    /// </summary>
    public GameObject RainParticle;
    public GameObject SnowParticle;
    public GameObject HazeParticle;
    public GameObject Lightning;

    /// <summary>
    /// Refreshed from HomeSwitch every frame; buildWeather reads the cloud percentage from this
    /// field rather than from a parameter.
    /// </summary>
    private int _weatherID;
    private int _cloudPerc;

    private bool _daynightcheck;

    /// <summary>
    /// These text readouts are written only by screenDebug, and only when its flag is true.
    /// </summary>
    public GUIText Ttod;
    public GUIText Tray;
    public GUIText Tmie;
    public GUIText Tbri;
    public GUIText Thaz;
    public GUIText Tlig;
    public GUIText Tcol;
    public GUIText Trot;
    public GUIText Tatime;

    /// <summary>
    /// Sum of the three TimeControl values, kept only for the debug readout.
    /// </summary>
    private float aTime;
    /// <summary>
    /// One cloud layer for each band of ten percent, from Clouds00 for 1–9 up to Clouds90 for 90
    /// and above; buildClouds enables at most one at a time.
    /// </summary>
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

    // Use this for initialization
    void Start()
    {
        // Each lookup takes the first matching object in the scene, and it runs only once, so
        // objects added later are not picked up.
        sky = FindObjectOfType(typeof(Sky)) as Sky;
        hs  = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;

        tc    = FindObjectOfType(typeof(TimeControl)) as TimeControl;
        id    = FindObjectOfType(typeof(iddIcon_pos)) as iddIcon_pos;
        
    }

    // Update is called once per frame
    void Update()
    {

        _daynightcheck = tc.get_daynightcheck();


        // A plain sum of the minute, second and millisecond values; this is not a single
        // timestamp, and it is only shown by screenDebug.
        aTime = tc.get_mNow() + tc.get_sNow() + tc.get_msNow();

        _weatherID = hs.getWeatherID();
        _cloudPerc = hs.getCloudsPerc();
        

        // The icon is set before the weather is built, using the same ID and day/night flag.
        id.setIcon(_weatherID, _daynightcheck);
        // Runs every frame even when the ID has not changed, so every initWeather and SetActive
        // call below repeats each frame.
        buildWeather(_weatherID);

        screenDebug(false);
    }

    /// <summary>
    /// The ranges are tested with separate ifs rather than else-if, but they do not overlap, so at
    /// most one branch runs; _foundWeather records whether any branch matched so that the default
    /// branch can run.
    /// </summary>
    private void buildWeather(int id)
    {
        int _foundWeather = 0;

       //   Thunderstorm
        if ((id >= 200 && id <= 232) || (id >= 900 && id <= 902 || id >= 906))
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
            {
                // Assumes each object tagged Weather carries a Thunderstorm component; the other
                // branches make the same assumption for their own component.
                g.GetComponent<Thunderstorm>().initWeather();
            }
            // 210–221 and 900 get lightning with no precipitation particles; any other
            // thunderstorm ID, such as 201, also turns on rain.
            if ((id >= 210 && id <= 221) || id == 900)
            {
                SnowParticle.SetActive(false);
                RainParticle.SetActive(false);
                HazeParticle.SetActive(false);
            }
            else 
            {
                SnowParticle.SetActive(false);
                RainParticle.SetActive(true);
                HazeParticle.SetActive(false);
            }
            // Lightning is only enabled here; every other branch switches it off.
            Lightning.SetActive(true);
            buildClouds(_cloudPerc);
            _foundWeather = 1;
        }

        //  Dizzle
        if ((id >= 300 && id <= 321))
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
            {
                g.GetComponent<Dizzle>().initWeather();
            }
            buildClouds(_cloudPerc);
            SnowParticle.SetActive(false);
            RainParticle.SetActive(true);
            HazeParticle.SetActive(false);
            Lightning.SetActive(false);
            _foundWeather = 1;
        }
        //  Rain
        if (id >= 500 && id <= 522)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
            {
                g.GetComponent<Rain>().initWeather();
            }
            buildClouds(_cloudPerc);
            SnowParticle.SetActive(false);
            RainParticle.SetActive(true);
            HazeParticle.SetActive(false);
            Lightning.SetActive(false);
            _foundWeather = 1;
        }

        //  Snow
        if (id >= 600 && id <= 621)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
            {
                g.GetComponent<Snow>().initWeather();
            }
            buildClouds(_cloudPerc);
            SnowParticle.SetActive(true);
            RainParticle.SetActive(false);
            HazeParticle.SetActive(false);
            Lightning.SetActive(false);
            _foundWeather = 1;
        }

        //  Atmosphere 
        if (id >= 701 && id <= 741)
        {
            // Only 741 gets the haze particles and no cloud layer; the rest of 701-740 uses the mist
            // lighting with clouds but no particles.
            if (id == 741)
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
                {
                    g.GetComponent<Fog>().initWeather();
                }
                // Passing 0 clears every cloud layer, whatever cover HomeSwitch reports.
                buildClouds(0);
                SnowParticle.SetActive(false);
                RainParticle.SetActive(false);
                HazeParticle.SetActive(true);
                Lightning.SetActive(false);
            }
            else 
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
                {
                    g.GetComponent<Mist>().initWeather();
                }
                buildClouds(_cloudPerc);
                SnowParticle.SetActive(false);
                RainParticle.SetActive(false);
                HazeParticle.SetActive(false);
                Lightning.SetActive(false);
            }
            _foundWeather = 1;
        }

        //  Sunny
        if ((id >= 800 && id <= 804) || id == 904)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
            {
                // Sunny is the only component that receives the cloud percentage through
                // initWeather.
                g.GetComponent<Sunny>().initWeather(_cloudPerc);
            }
            buildClouds(_cloudPerc);

            SnowParticle.SetActive(false);
            RainParticle.SetActive(false);
            HazeParticle.SetActive(false);
            Lightning.SetActive(false);
            _foundWeather = 1;
        }
        //  Default
        if (_foundWeather == 0)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("Weather"))
            {
                g.GetComponent<Sunny>().initWeather(0);
            }
            buildClouds(_cloudPerc);

            SnowParticle.SetActive(false);
            RainParticle.SetActive(false);
            HazeParticle.SetActive(false);
            Lightning.SetActive(false);
            
        }



    }

    /// <summary>
    /// The parameter hides the field of the same name, so callers choose the percentage; for
    /// example, 35 enables only Clouds30 and 5 enables only Clouds00. A negative value matches no
    /// branch and leaves the layers as they were.
    /// </summary>
    private void buildClouds(int _cloudPerc)
    {
        //  Clear
        if (_cloudPerc == 0)
        {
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
        }

        else if (_cloudPerc > 0 && _cloudPerc <= 9)
        {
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
        }
        else if (_cloudPerc > 9 && _cloudPerc <= 19)
        {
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
        }
        else if (_cloudPerc > 19 && _cloudPerc <= 29)
        {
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
        }
        else if (_cloudPerc > 29 && _cloudPerc <= 39)
        {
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
        }
        else if (_cloudPerc > 39 && _cloudPerc <= 49)
        {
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
        }
        else if (_cloudPerc > 49 && _cloudPerc <= 59)
        {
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
        }
        else if (_cloudPerc > 59 && _cloudPerc <= 69)
        {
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
        }
        else if (_cloudPerc > 69 && _cloudPerc <= 79)
        {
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
        }
        else if (_cloudPerc > 79 && _cloudPerc <= 89)
        {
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
        }
        else if (_cloudPerc > 89)
        {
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
            
        }
    }

    /// <summary>
    /// When opt is true, writes the current sky, sun, dome and time values to the readouts in fixed
    /// decimal formats and colours them green; when it is false, it changes nothing.
    /// </summary>
    private void screenDebug(bool opt)
    {
        if (opt)
        {
            this.Ttod.text = sky.Cycle.TimeOfDay.ToString("0.00000") + " tod";
            this.Ttod.material.color = Color.green;

            this.Tray.text = sky.Day.RayleighMultiplier.ToString("0.000000") + " ray";
            this.Tray.material.color = Color.green;

            this.Tmie.text = sky.Day.MieMultiplier.ToString("0.000000") + " mie";
            this.Tmie.material.color = Color.green;

            this.Tbri.text = sky.Day.Brightness.ToString("0.000000") + " bri";
            this.Tbri.material.color = Color.green;

            this.Thaz.text = sky.Day.Haziness.ToString("0.000000") + " haz";
            this.Thaz.material.color = Color.green;

            this.Tlig.text = sky.Sun.LightIntensity.ToString("0.000000") + " lig";
            this.Tlig.material.color = Color.green;

            this.Tcol.text = sky.Sun.Coloring.ToString("0.000000") + " col";
            this.Tcol.material.color = Color.green;

            // The dome's Y rotation, in degrees, as Unity reports Euler angles.
            this.Trot.text = _dome.transform.eulerAngles.y.ToString("0.000000") + " rot";
            this.Trot.material.color = Color.green;

            // Printed to three decimals, unlike the six used for the sky values.
            this.Tatime.text = aTime.ToString("0.000") + " time";
            this.Tatime.material.color = Color.green;

        }
    }
}
