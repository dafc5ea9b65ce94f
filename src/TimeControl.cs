/*
 * Each frame reads the wall clock and HomeSwitch's sunrise and sunset minutes, then derives a day
 * flag and day and night minute counts that Dizzle copies through the getters. Update's order
 * matters: the current minute and sun times must be stored before daynightCheck and the minute
 * methods read them.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class TimeControl : MonoBehaviour {
	
	public HomeSwitch hs;
	private float _msNow;
	private float _sNow;
	private int _mNow;
	private int _tSunrise;
	private int _tSunset;
	
	private bool _daynightcheck;
	
	private int _nightMin;
	private int _nightMin2;
	private int _nightMinNow;
	private int _dayMin;
	private int _dayMin2;
	private int _dayMinNow;
	private int _dayMinutes=24*60;
	
	// Use this for initialization
	void Start () {
		hs=(HomeSwitch)FindObjectOfType(typeof(HomeSwitch));
	}
	
	// Update is called once per frame
	void Update () {
		_mNow=TimeNow();
		_tSunrise=setSunrise();
		_tSunset=setSunset();
		_daynightcheck=daynightCheck();
		setDayMinutes();
		setNightMinutes();
	}
	
	private int TimeNow()
	{
		
		// Splitting on ":" gives hours, minutes, seconds and milliseconds, so 14:25:30:500 yields
		// _sNow 0.5, _msNow 0.005 and 865 minutes.
		string time=System.DateTime.Now.ToString("HH:mm:ss:fff");
		string[] tList=Regex.Split(time, ":");
		_msNow=float.Parse(tList[3])/100000;
		_sNow=(float.Parse(tList[2])*(100f/60))/100;
		int mNow=System.Convert.ToInt32(tList[0])*60+System.Convert.ToInt32(tList[1]);
		return mNow;
		
	}
	
	private int setSunrise()
	{
		int sr=hs.getSunriseTime();
		return sr;
	}
	
	private int setSunset()
	{
		int ss=hs.getSunsetTime();
		return ss;
	}
	
	private bool daynightCheck()
	{
		bool isDay=true;
		// Day means sunrise <= minute < sunset; with 360 and 1080, minute 1080 already counts as
		// night.
		if (_mNow<_tSunrise || _mNow>=_tSunset)
		{
			isDay=false;	
		}
		
		return isDay;
	}
	
	private void setDayMinutes()
	{
		_dayMin=_tSunset-_tSunrise;
		_dayMin2=_dayMin/2;
		// Negative before sunrise.
		_dayMinNow=_mNow-_tSunrise;
	}
	
	private void setNightMinutes()
	{
		
		_nightMin=_dayMinutes-_tSunset+_tSunrise;
		_nightMin2=_nightMin/2;
		// Before sunrise the count runs on from last night's sunset: sunset 1080 and minute 120
		// give 1440-1080+120 = 480. During daylight the else branch gives a negative value.
		if (_mNow<_tSunrise)
		{
			_nightMinNow=_dayMinutes-_tSunset+_mNow;
		}
		else 
		{
			_nightMinNow=_mNow-_tSunset;
		}
		
	}
	
	public float get_msNow()
	{
		return _msNow;
	}
	
	public float get_sNow()
	{
		return _sNow;	
	}
	
	public int get_mNow()
	{
		return _mNow;
	}
	
	public int get_tSunrise()
	{
		return _tSunrise;
	}
	
	public int get_tSunset()
	{
		return _tSunset;
	}
	
	public bool get_daynightcheck()
	{
		return _daynightcheck;
	}
	
	public int get_nightMin2()
	{
		return _nightMin2;	
	}
	
	public int get_nightMin()
	{
		return _nightMin;	
	}
	
	public int get_nightMinNow()
	{
		return _nightMinNow;	
	}
	
	public int get_dayMin2()
	{
		return _dayMin2;	
	}
	
	public int get_dayMin()
	{
		return _dayMin;	
	}
	
	public int get_dayMinNow()
	{
		return _dayMinNow;	
	}
}
