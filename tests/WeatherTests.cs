/*
 * Checks what each script makes of the host's weather: TimeControl's times and day flag, the
 * particle and lightning objects, the active cloud layer, the sky presets and sky clock, the stars
 * and the lightning flash. Host.Weather takes a code, a cover and sunrise and sunset offsets from
 * now, and sky values are read through Host.Sky's Day, Night and Cycle. The code cases group by
 * hundreds, with 211, 741, 900, 906 and 0 checked where they differ from their group.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 4: the host's weather, the scene by code, the presets' looks by time of day and the
/// lightning.
/// </summary>
public class WeatherTests
{
	[Fact]
	public void HomeSwitchHandsTheHostsWeatherToEveryReader()
	{
		Host.Weather(511, 45, -300, 300);
		TimeControl time = Scene.Find<TimeControl>("TimeControl");
		// Sunrise 300 back leaves now 300 after tSunrise, with one unit of slack for time passing
		// during the call, and sunset 300 ahead makes the day 600 long.
		Assert.InRange(time.get_mNow() - time.get_tSunrise(), 300, 301);
		Assert.Equal(600, time.get_tSunset() - time.get_tSunrise());
		Assert.True(time.get_daynightcheck());
		Assert.Equal(new[] { "Clouds40" }, Host.ActiveLayers());
		Assert.True(Scene.Find("RainParticle").activeSelf);
		Assert.Equal("_511d", Scene.Find<GUITexture>("Icon").texture.name);
	}

	[Theory]
	[InlineData(201, true, false, false, true)]
	[InlineData(211, false, false, false, true)]
	[InlineData(900, false, false, false, true)]
	[InlineData(906, true, false, false, true)]
	[InlineData(300, true, false, false, false)]
	[InlineData(500, true, false, false, false)]
	[InlineData(600, false, true, false, false)]
	[InlineData(701, false, false, false, false)]
	[InlineData(741, false, false, true, false)]
	[InlineData(800, false, false, false, false)]
	[InlineData(0, false, false, false, false)]
	public void EngineSwitchesParticlesAndLightningByCode(int code, bool rain, bool snow, bool haze, bool lightning)
	{
		Host.Weather(code, 45, -300, 300);
		Assert.Equal(rain, Scene.Find("RainParticle").activeSelf);
		Assert.Equal(snow, Scene.Find("SnowParticle").activeSelf);
		Assert.Equal(haze, Scene.Find("HazeParticle").activeSelf);
		Assert.Equal(lightning, Scene.Find("Lightning").activeSelf);
		// Code 741 switches on haze and leaves no cloud layer, while every other code keeps
		// Clouds40 for cover 45.
		Assert.Equal(code == 741 ? new string[0] : new[] { "Clouds40" }, Host.ActiveLayers());
	}

	[Theory]
	[InlineData(0, null)]
	[InlineData(9, "Clouds00")]
	[InlineData(10, "Clouds10")]
	[InlineData(89, "Clouds80")]
	[InlineData(90, "Clouds90")]
	public void EngineShowsOneCloudLayerByCover(int cover, string layer)
	{
		Host.Weather(800, cover, -300, 300);
		// Cover picks the layer of its tens, so 9 gives Clouds00 and 89 gives Clouds80, while
		// cover 0 shows no layer.
		Assert.Equal(layer == null ? new string[0] : new[] { layer }, Host.ActiveLayers());
	}

	/// <summary>
	/// Each code group's preset at midday (sky tint, Mie, cloud and leaf grey) and before dawn
	/// (stars); 0 is the clear fallback with the tint of no cloud.
	/// </summary>
	[Theory]
	[InlineData(800, 69, 0, 255, 255, 100)]
	[InlineData(0, 0, 0, 255, 255, 100)]
	[InlineData(300, 138, 0, 255, 255, 100)]
	[InlineData(500, 255, 0.5, 99, 196, 20)]
	[InlineData(600, 138, 0, 210, 196, 10)]
	[InlineData(701, 138, 0, 210, 196, 100)]
	[InlineData(741, 255, 0.5, -1, 196, 0)]
	[InlineData(211, 255, 0.05, 59, 196, 20)]
	public void EachCodeGroupHasItsPresetsLook(int code, byte tint, double mie, int cloud, byte leaves, float stars)
	{
		Host.Weather(code, 45, -300, 300);
		Assert.Equal(tint, ((Color32)Host.Sky.Day.Color).r);
		Assert.Equal(mie, Host.Sky.Day.MieMultiplier, 3);
		// A cloud of -1 marks code 741, where no layer is active to read.
		if (cloud >= 0) Assert.Equal(cloud, Host.Emission("Clouds40").r);
		Assert.Equal(leaves, Host.Emission("Leaves").r);
		if (code == 600) Assert.Equal(210, ((Color32)Scene.Find<ParticleAnimator>("SnowParticle").colorAnimation[2]).r);
		if (code == 741) Assert.Equal(new Color32(219, 219, 219, 0), Host.Emission("HazeParticle"));
		// The second call moves sunrise 120 ahead, so the stars are read at night under the same
		// code.
		Host.Weather(code, 45, 120, 600);
		Assert.Equal(stars, Scene.Find<ParticleSystem>("Stars").emissionRate);
	}

	[Fact]
	public void SunnyByDayShowsSunFlockAndNoStars()
	{
		Host.Weather(800, 0, -300, 300);
		Assert.Equal(0.6f, Scene.Find<Light>("Sun").intensity);
		Assert.Equal(1f, Scene.Find<LensFlare>("Sun").brightness);
		Assert.Equal(0.5f, Scene.Find<Light>("TreeLight").intensity);
		Assert.Equal(2, Scene.Find<FlockController>("Flock")._childAmount);
		Assert.False(Scene.Find<Renderer>("Stars").enabled);
		Assert.Equal(190f, Scene.Find("SkyDome").transform.eulerAngles.y);
		// Clear midday gives sun 0.6, flare 1, tree light 0.5, two birds, hidden stars, the sky
		// dome turned to 190 and a deep blue day tint.
		Assert.Equal(new Color32(0, 74, 255, 255), (Color32)Host.Sky.Day.Color);
	}

	/// <summary>
	/// One value of each band of a preset: night, before sunrise, sunrise, day, before sunset, after
	/// sunset and late night.
	/// </summary>
	[Theory]
	[InlineData(120, 600, 0, 4.5)]
	[InlineData(10, 600, 5, 5.1)]
	[InlineData(-2, 600, 6.4, 6.6)]
	[InlineData(-300, 300, 12, 12.2)]
	[InlineData(-600, 5, 17.66, 17.74)]
	[InlineData(-600, -5, 18.75, 18.9)]
	[InlineData(-700, -60, 19.5, 24)]
	public void SunnySkyClockFollowsTheBands(int sunrise, int sunset, double from, double to)
	{
		// Each row moves sunrise and sunset to put now in another band. For example, sunset 5
		// ahead with sunrise 600 back lands the clock between 17.66 and 17.74, just before
		// evening.
		Host.Weather(800, 0, sunrise, sunset);
		Assert.InRange(Host.Sky.Cycle.TimeOfDay, from, to);
	}

	[Theory]
	[InlineData(0, 600, true)]
	[InlineData(-600, 0, false)]
	public void SunriseCountsAsDayAndSunsetAsNight(int sunrise, int sunset, bool day)
	{
		// Sunrise at 0 counts as day and sunset at 0 counts as night, so each edge belongs to the
		// band that starts there.
		Host.Weather(800, 0, sunrise, sunset);
		Assert.Equal(day, Scene.Find<TimeControl>("TimeControl").get_daynightcheck());
	}

	/// <summary>
	/// Stars climb to the night's count in the minutes after sunset.
	/// </summary>
	[Theory]
	[InlineData(800, 8, 50, 100)]
	[InlineData(300, 8, 50, 100)]
	[InlineData(211, 9, 10, 20)]
	public void StarsRampUpAfterSunset(int code, int sinceSunset, float least, float most)
	{
		// Sunrise 600 back and sunset sinceSunset back put now just after sunset. Code 211 ramps
		// toward a lower ceiling of 20 than 800 and 300 do.
		Host.Weather(code, 0, -600, -sinceSunset);
		Assert.InRange(Scene.Find<ParticleSystem>("Stars").emissionRate, least, most);
		Assert.True(Scene.Find<Renderer>("Stars").enabled);
	}

	[Theory]
	[InlineData(201, true)]
	[InlineData(800, false)]
	public void OnlyAStormFlashesAndTheFlashDecays(int code, bool storm)
	{
		Host.Weather(code, 0, -300, 300);
		Light lightning = Scene.Find<Light>("Lightning");
		bool flashed = false;
		// Frames run for up to four seconds' worth and stop at the first one with the lightning
		// intensity above 0.
		for (int frame = 0; frame < 4 * FrameLoop.FramesPerSecond && !flashed; frame++)
		{
			FrameLoop.Run(1);
			flashed = lightning.intensity > 0;
		}
		Assert.Equal(storm, flashed);
		if (!storm) return;
		// During the flash, the day Mie multiplier stands at 1000. A second of frames later, the
		// light is back at 0 and night haziness is 1.25.
		Assert.Equal(1000f, Host.Sky.Day.MieMultiplier);
		FrameLoop.Run(FrameLoop.FramesPerSecond);
		Assert.Equal(0f, lightning.intensity);
		Assert.Equal(1.25f, Host.Sky.Night.Haziness);
	}
}
