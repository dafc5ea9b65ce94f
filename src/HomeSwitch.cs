using UnityEngine;

/// <summary>
/// Keeps the weather code, the cloud cover in percent and sunrise and sunset in minutes of the day
/// (07:45 is 465), as the app hands them in by message, for Engine, TimeControl and the presets.
/// </summary>
public class HomeSwitch : MonoBehaviour {
	
	private int weatherID;
	private int cloudsPerc;
	private int sunriseTime;
	private int sunsetTime;
	
	public void setWeatherID(string id)
	{
		weatherID=System.Convert.ToInt32(id);
	}
	public int getWeatherID()
	{
		return weatherID;
	}
	
	public void setCloudsPerc(string perc)
	{
		cloudsPerc=System.Convert.ToInt32(perc);
	}
	public int getCloudsPerc()
	{
		return cloudsPerc;
	}
	
	public void setSunriseTime(string sunrise)
	{
		sunriseTime=System.Convert.ToInt32(sunrise);
	}
	public int getSunriseTime()
	{
		return sunriseTime;
	}
	
	public void setSunsetTime(string sunset)
	{
		sunsetTime=System.Convert.ToInt32(sunset);
	}
	public int getSunsetTime()
	{
		return sunsetTime;
	}
}
