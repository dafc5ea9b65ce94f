/*
 * Checks the sun, night light, rainbow, clouds, rain colours and host scene options. Each test
 * sets the weather with Host.Weather, using a code, a cloud cover and sunrise and sunset offsets
 * from now. It then sends messages with Host.Send and runs frames with FrameLoop.Run, and reads
 * components by name through Scene.Find. Some tests disable a component or overwrite a value
 * before a frame, so the later check shows which script keeps that value up to date.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 9 to 11: sun and night, the clouds, and the scene options from the host.
/// </summary>
public class SceneTests
{
	[Fact]
	public void SunCrossesTheDayAndTheNightLightTheNight()
	{
		// Sunrise 300 back and sunset 300 ahead put now at the middle of the day, so the sun is
		// near the top of its arc and SkyClock reads just past 12.
		Host.Weather(800, 0, -300, 300);
		Light sun = Scene.Find<Light>("Sun");
		Assert.InRange(sun.transform.position.x, 0f, 0.03f);
		Assert.InRange(sun.transform.position.y, 1.79f, 1.8f);
		Assert.True(sun.enabled);
		Assert.True(Scene.Find<LensFlare>("Sun").enabled);
		Assert.Equal(-200f, Scene.Find("NightLight").transform.position.x);
		Assert.Equal("Mobile/Particles/Alpha Blended", Scene.Find<Renderer>("Ground").material.shader.name);
		Assert.InRange(float.Parse(Scene.Find<GUIText>("SkyClock").text), 12.1f, 12.12f);
		Assert.Equal("0", Scene.Find<GUIText>("SkyHaze").text);
		// With DayTime off and the sun moved to zero, one frame still returns it to the same
		// height, so another script sets the sun's position.
		Scene.Find<DayTime>("Sun").enabled = false;
		sun.transform.position = Vector3.zero;
		FrameLoop.Run(1);
		Assert.InRange(sun.transform.position.y, 1.79f, 1.8f);

		// Sunrise 120 ahead and sunset 600 ahead make it night now: sun and flare go off,
		// NightLight moves from -200 to about 24.8, and the ground shader changes.
		Host.Weather(800, 0, 120, 600);
		Assert.False(Scene.Find<Light>("Sun").enabled);
		Assert.False(Scene.Find<LensFlare>("Sun").enabled);
		Assert.InRange(Scene.Find("NightLight").transform.position.x, 24.75f, 24.9f);
		Assert.Equal("Mobile/Particles/VertexLit Blended", Scene.Find<Renderer>("Ground").material.shader.name);
		Assert.Equal("4|0.5", Host.Texts("SkyClock", "SkyHaze"));
	}

	/// <summary>
	/// By day codes above 621 add the sun's flare and, once enabled, the rainbow.
	/// </summary>
	[Theory]
	[InlineData(800, -300, 300, true, 0)]
	[InlineData(621, -300, 300, false, -1000)]
	[InlineData(800, 120, 600, false, -1000)]
	public void FlareAndRainbowFollowCodeAndDay(int code, int sunrise, int sunset, bool flare, float rainbow)
	{
		// The weather starts at 621, and the code under test arrives only through the later
		// setWeatherID message, together with the rainbow being enabled. A rainbow z of 0 goes
		// with the flare rows and -1000 with the others.
		Host.Weather(621, 0, sunrise, sunset);
		Host.Send("HomeSwitch setWeatherID " + code, "Rainbow SetRainbow true");
		FrameLoop.Run(1);
		Assert.Equal(flare, Scene.Find<LensFlare>("Sun").enabled);
		Assert.Equal(rainbow, Scene.Find("Rainbow").transform.position.z);
	}

	[Fact]
	public void CloudsDriftWrapAndTakeThePresetsTint()
	{
		Host.Weather(800, 45, -300, 300);
		Transform cloud = Scene.Find("Clouds40").transform;
		// Cover 45 shows Clouds40, and one frame moves it right by 0.01.
		float x = cloud.position.x;
		FrameLoop.Run(1);
		Assert.Equal(x + 0.01f, cloud.position.x, 4);
		Assert.Equal(new Color32(255, 255, 255, 0), Host.Emission("Clouds40"));
		// Moved to 35, the cloud wraps to -35 and takes a new height between 2 and 8.
		cloud.position = new Vector3(35, 0, 0);
		FrameLoop.Run(1);
		Assert.Equal(-35f, cloud.position.x);
		Assert.InRange(cloud.position.y, 2f, 8f);

		// The rain cloud wraps at 30 rather than 35 and keeps its grey of 50, and CloudRandomX
		// ends near -25 after that frame.
		Transform rainCloud = Scene.Find("RainCloud").transform;
		rainCloud.position = new Vector3(30, 0, 0);
		FrameLoop.Run(1);
		Assert.Equal(-30f, rainCloud.position.x);
		Assert.Equal(new Color32(50, 50, 50, 255), Host.Emission("RainCloud"));
		Assert.InRange(Scene.Find("CloudRandomX").transform.position.x, -25.51f, -24.5f);
	}

	[Fact]
	public void HeavyCloudsComeBackHighInTheSky()
	{
		Host.Weather(800, 75, -300, 300);
		Transform cloud = Scene.Find("Clouds70").transform;
		// Twenty wraps each draw a new height, and every one must stay between 5 and 8, a narrower
		// and higher range than the 2 to 8 of Clouds40.
		for (int wrap = 0; wrap < 20; wrap++)
		{
			cloud.position = new Vector3(35, 0, 0);
			FrameLoop.Run(1);
			Assert.InRange(cloud.position.y, 5f, 8f);
		}
	}

	[Fact]
	public void RainAndRainCloudAreDarkAtNight()
	{
		// This call takes a fifth argument. At night, code 500 makes the rain cloud 14 grey
		// against the daytime 50, and the rain particle colour at index 4 is 50.
		Host.Weather(500, 45, 120, 600, 2);
		Assert.Equal(new Color32(14, 14, 14, 255), Host.Emission("RainCloud"));
		Assert.Equal(new Color32(50, 50, 50, 255), (Color32)Scene.Find<ParticleAnimator>("RainParticle").colorAnimation[4]);
	}

	/// <summary>
	/// CloudControl alone, with Engine off: the layer by cover, kept as it is for a negative code.
	/// </summary>
	[Fact]
	public void CloudControlPicksTheLayerAndANegativeCodeKeepsIt()
	{
		Host.Weather(800, 55, -300, 300);
		// With Engine off, CloudControl alone picks the layer: cover 25 gives Clouds20. After code
		// -1 arrives, a cover of 95 still leaves Clouds20 in place.
		Scene.Find<Engine>("Engine").enabled = false;
		Host.Send("HomeSwitch setCloudsPerc 25");
		FrameLoop.Run(1);
		Assert.Equal(new[] { "Clouds20" }, Host.ActiveLayers());
		Host.Send("HomeSwitch setWeatherID -1", "HomeSwitch setCloudsPerc 95");
		FrameLoop.Run(1);
		Assert.Equal(new[] { "Clouds20" }, Host.ActiveLayers());
	}

	[Fact]
	public void HostOptionsSetThemeSeasonRainbowAndSeagulls()
	{
		Host.Weather(800, 0, -300, 300);
		// Theme 2 hides NatureTheme, season 3 selects the winter leaf texture, rainbow true brings
		// the rainbow to z 0, and setCount 7 gives the flock seven birds.
		Host.Send("ThemeControl SetTheme 2", "Leaves setLeavesSeason 3", "Rainbow SetRainbow true", "MainCamera setCount 7");
		FrameLoop.Run(1);
		Assert.False(Scene.Find("NatureTheme").activeSelf);
		Assert.Equal("winter", Scene.Find<Renderer>("Leaves").material.GetTexture("_MainTex").name);
		Assert.Equal(0f, Scene.Find("Rainbow").transform.position.z);
		Assert.Equal(7, Scene.Find<FlockController>("Flock")._childAmount);

		// Season 9 leaves the winter texture in place and theme 1 shows NatureTheme again. Code
		// 500 brings the flock to zero birds even though seven were set.
		Host.Send("ThemeControl SetTheme 1", "Leaves setLeavesSeason 9", "Rainbow SetRainbow false", "HomeSwitch setWeatherID 500");
		FrameLoop.Run(1);
		Assert.True(Scene.Find("NatureTheme").activeSelf);
		Assert.Equal("winter", Scene.Find<Renderer>("Leaves").material.GetTexture("_MainTex").name);
		Assert.Equal(-1000f, Scene.Find("Rainbow").transform.position.z);
		Assert.Equal(0, Scene.Find<FlockController>("Flock")._childAmount);
	}
}
