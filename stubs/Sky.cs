// Stand-in for the sky-dome asset's Sky component (outside code that can't be had here): it holds
// the sky values that the scripts of src/ set and read, and draws nothing.
using UnityEngine;

public class Sky : MonoBehaviour
{
	public SkyCycle Cycle = new SkyCycle();
	public SkyDay Day = new SkyDay();
	public SkyNight Night = new SkyNight();
	public SkySun Sun = new SkySun();
}

public class SkyCycle
{
	public float TimeOfDay;
}

public class SkyDay
{
	public Color Color;
	public float RayleighMultiplier;
	public float MieMultiplier;
	public float Brightness;
	public float Haziness;
}

public class SkyNight
{
	public float Haziness;
}

public class SkySun
{
	public float LightIntensity;
	public float Coloring;
}
