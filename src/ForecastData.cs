/*
 * Shows a location, sun times, humidity, pressure, wind and a six-day forecast using on-screen
 * text and icons. Callers pass comma-separated strings to the set methods, which split them by
 * position into cached string fields. Update copies every cached field to its GUIText each frame
 * and turns each day's icon ID into a texture through setIcon. As a result, values appear on the
 * frame after they are set, and a set method that is never called leaves its labels empty.
 */
using UnityEngine;
using System;

public class ForecastData : MonoBehaviour
{
    public GUIText location_v;
    private string location_value;

    public GUIText sunrise_label;
    private string sunrise_labelvalue;

    public GUIText sunrise_v;
    private string sunrise_value;

    public GUIText sunset_label;
    private string sunset_labelvalue;

    public GUIText sunset_v;
    private string sunset_value;

    public GUIText humidity_label;
    private string humidity_labelvalue;
    public GUIText humidity_v;
    private string humidity_value;

    public GUIText pressure_label;
    private string pressure_labelvalue;
    public GUIText pressure_v;
    private string pressure_value;

    public GUIText windspeed_label;
    private string windspeed_labelvalue;
    public GUIText windspeed_v;
    private string windspeed_value;

    public GUIText day1name_label;
    public GUIText day2name_label;
    public GUIText day3name_label;
    public GUIText day4name_label;
    public GUIText day5name_label;
    public GUIText day6name_label;

    public GUIText day1H_label;
    private string day1H_labelvalue;
    public GUIText day1L_label;
    private string day1L_labelvalue;
	public GUITexture day1_icon;
    private string day1_icon_value;
    public GUIText day2H_label;
    private string day2H_labelvalue;
    public GUIText day2L_label;
    private string day2L_labelvalue;
	public GUITexture day2_icon;
    private string day2_icon_value;
    public GUIText day3H_label;
    private string day3H_labelvalue;
    public GUIText day3L_label;
    private string day3L_labelvalue;
    public GUITexture day3_icon;
    private string day3_icon_value;
    public GUIText day4H_label;
    private string day4H_labelvalue;
    public GUIText day4L_label;
    private string day4L_labelvalue;
    public GUITexture day4_icon;
    private string day4_icon_value;
    public GUIText day5H_label;
    private string day5H_labelvalue;
    public GUIText day5L_label;
    private string day5L_labelvalue;
    public GUITexture day5_icon;
    private string day5_icon_value;
    public GUIText day6H_label;
    private string day6H_labelvalue;
    public GUIText day6L_label;
    private string day6L_labelvalue;
    public GUITexture day6_icon;
    private string day6_icon_value;

    /// <summary>
    /// Day names start empty rather than null, which showForeacst relies on to report that no
    /// forecast has arrived yet.
    /// </summary>
    private string location = string.Empty;
    private string day1name = string.Empty;
    private string day2name = string.Empty;
    private string day3name = string.Empty;
    private string day4name = string.Empty;
    private string day5name = string.Empty;
    private string day6name = string.Empty;


    /// <summary>
    /// Icon textures chosen by setIcon from weather-condition IDs; _900d is also the fallback for
    /// any unmatched ID.
    /// </summary>
    public Texture _200d;
    public Texture _300d;
    public Texture _500d;
    public Texture _511d;
    public Texture _600d;
    public Texture _700d;
    public Texture _800d;
    public Texture _801d;
    public Texture _802d;
    public Texture _803d;
    public Texture _804d;
    public Texture _900d;
    public Texture _901d;
    public Texture _902d;
    public Texture _903d;
    public Texture _904d;
    public Texture _905d;
    public Texture _906d;

    private bool dataAvailable;

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        day1name_label.text = day1name;
        day2name_label.text = day2name;
        day3name_label.text = day3name;
        day4name_label.text = day4name;
        day5name_label.text = day5name;
        day6name_label.text = day6name;

        location_v.text = location_value;
        sunrise_label.text = sunrise_labelvalue;
        sunrise_v.text = sunrise_value;
        sunset_label.text = sunset_labelvalue;
        sunset_v.text = sunset_value;

        humidity_label.text = humidity_labelvalue;
        humidity_v.text = humidity_value;

        pressure_label.text = pressure_labelvalue;
        pressure_v.text = pressure_value;

        windspeed_label.text = windspeed_labelvalue;
        windspeed_v.text = windspeed_value;

        day1H_label.text = day1H_labelvalue;
        day1L_label.text = day1L_labelvalue;
        day2H_label.text = day2H_labelvalue;
        day2L_label.text = day2L_labelvalue;
        day3H_label.text = day3H_labelvalue;
        day3L_label.text = day3L_labelvalue;
        day4H_label.text = day4H_labelvalue;
        day4L_label.text = day4L_labelvalue;
        day5H_label.text = day5H_labelvalue;
        day5L_label.text = day5L_labelvalue;
        day6H_label.text = day6H_labelvalue;
        day6L_label.text = day6L_labelvalue;

        // Until setIconID is called, the icon values are null; Convert.ToInt32 turns null into 0,
        // so every icon shows _900d.
        day1_icon.texture = setIcon(day1_icon_value);
        day2_icon.texture = setIcon(day2_icon_value);
        day3_icon.texture = setIcon(day3_icon_value);
        day4_icon.texture = setIcon(day4_icon_value);
        day5_icon.texture = setIcon(day5_icon_value);
        day6_icon.texture = setIcon(day6_icon_value);
    }

	/// <summary>
	/// Expects at least six comma-separated names; fewer parts throw IndexOutOfRangeException, and
	/// any extra parts are ignored. The same positional rule applies to every set method below.
	/// </summary>
	public void setDayNames(string names)
    {
        string[] _splitArray = names.Split(new char[] { ',' });
        day1name = _splitArray[0];
        day2name = _splitArray[1];
        day3name = _splitArray[2];
        day4name = _splitArray[3];
        day5name = _splitArray[4];
        day6name = _splitArray[5];
    }

    public void setLocation(string loc)
    {
        location_value = loc;
    }
	
	// set sunrise and sunset
	public void setSun(string sun)
	{
		// Order is sunrise label, sunset label, sunrise value, sunset value; for example,
		// "Rise,Set,06:12,20:45" places the labels first.
		string[] _splitArray = sun.Split(new char[] { ',' });
		sunrise_labelvalue = _splitArray[0];
        sunset_labelvalue = _splitArray[1];
        sunrise_value = _splitArray[2];
        sunset_value = _splitArray[3];
    }
    
	//set humidity
    public void setHumidity(string hum)
    {
        string[] _splitArray = hum.Split(new char[] { ',' });
        humidity_labelvalue = _splitArray[0];
        humidity_value = _splitArray[1];
    }

    //set pressure
    public void setPressure(string pre)
    {
        string[] _splitArray = pre.Split(new char[] { ',' });
        pressure_labelvalue = _splitArray[0];
        pressure_value = _splitArray[1];
    }

	//set windspeed
    public void setWindspeed(string win)
    {
        string[] _splitArray = win.Split(new char[] { ',' });
        windspeed_labelvalue = _splitArray[0];
        windspeed_value = _splitArray[1];
    }

	//set temperature (H and L)
    public void setTemperature(string temp)
    {
        // Needs twelve parts, alternating high and low for each day, so part 0 is day 1's high and
        // part 11 is day 6's low.
        string[] _splitArray = temp.Split(new char[] { ',' });
        day1H_labelvalue = _splitArray[0];
        day1L_labelvalue = _splitArray[1];
        day2H_labelvalue = _splitArray[2];
        day2L_labelvalue = _splitArray[3];
        day3H_labelvalue = _splitArray[4];
        day3L_labelvalue = _splitArray[5];
        day4H_labelvalue = _splitArray[6];
        day4L_labelvalue = _splitArray[7];
        day5H_labelvalue = _splitArray[8];
        day5L_labelvalue = _splitArray[9];
        day6H_labelvalue = _splitArray[10];
        day6L_labelvalue = _splitArray[11];
    }
	
	//set id's for the icons
    public void setIconID(string id)
    {
        string[] _splitArray = id.Split(new char[] { ',' });
        day1_icon_value = _splitArray[0];
        day2_icon_value = _splitArray[1];
        day3_icon_value = _splitArray[2];
        day4_icon_value = _splitArray[3];
        day5_icon_value = _splitArray[4];
        day6_icon_value = _splitArray[5];
    }

    /// <summary>
    /// A non-numeric ID makes Convert.ToInt32 throw FormatException and stops the rest of that
    /// Update. Known IDs map by group, with 511 and each of 800–804 and 900–906 getting their own
    /// texture; for example, 520 returns _500d and 742 falls to the else branch and returns _900d.
    /// </summary>
    Texture setIcon(string idd)
    {
        int _id = System.Convert.ToInt32(idd);

        if (_id >= 200 && _id <= 232)
        {
            return _200d;
        }
        else if (_id >= 300 && _id <= 321)
        {
            return _300d;
        }
        else if (_id >= 500 && _id <= 522)
        {
            if (_id == 511) return _511d;
            return _500d;
        }
        else if (_id >= 600 && _id <= 621)
        {
            return _600d;
        }
        else if (_id >= 701 && _id <= 741)
        {
            return _700d;
        }
        else if (_id >= 800 && _id <= 804)
        {
            if (_id == 800) return _800d;
            else if (_id == 801) return _801d;
            else if (_id == 802) return _802d;
            else if (_id == 803) return _803d;
            else if (_id == 804) return _804d;
        }
        else
        {
            if (_id == 900) return _900d;
            else if (_id == 901) return _901d;
            else if (_id == 902) return _902d;
            else if (_id == 903) return _903d;
            else if (_id == 904) return _904d;
            else if (_id == 905) return _905d;
            else if (_id == 906) return _906d;
            return _900d;
        }
        return _900d;
    }

    /// <summary>
    /// Returns true only once setDayNames has supplied a non-empty sixth name; before that,
    /// day6name is still string.Empty.
    /// </summary>
    public bool showForeacst()
    {
        if (day6name != string.Empty && day6name != null)
        {   
            return true;
        }

        return false;
    }
}
