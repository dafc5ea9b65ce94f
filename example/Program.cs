/*
 * Drives the scene from standard input: Main builds it once through Scene, then hands each line to
 * FrameLoop, to the Screen fields or to Scene.Send, which delivers it as a message to the named
 * object's components. After each run of frames, Report looks objects up by name in Scene's own
 * table, so hidden objects are still found, and prints the clock, weather, sky, lights, particles
 * and GUI texts they hold. The helpers at the end build object names and format values for that
 * report.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The example host. It builds the scene, then reads lines from standard input: "Object method
/// argument" delivers a message, "screen W H" sets the screen size and "frames N" runs N frames and
/// prints what the scene then holds. Empty lines and lines that start with # are skipped.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			// The blank and # checks look at the whole line, so a line of only spaces is skipped,
			// but a # after leading spaces is not, and that line goes to Scene.Send.
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			// The first word must match exactly; "frames" or "screen" without their numbers
			// throws, and nothing here catches it, so the program ends.
			if (words[0] == "frames")
			{
				FrameLoop.Run(int.Parse(words[1]));
				// The report follows every frames line, even "frames 0", which prints the state
				// without advancing it.
				Report();
			}
			else if (words[0] == "screen")
			{
				// Until a screen line arrives, the size stays at the 1920 by 1080 that Scene.Build
				// set.
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
			}
			else Scene.Send(line);
		}
	}

	private static void Report()
	{
		TimeControl time = Scene.Find<TimeControl>("TimeControl");
		HomeSwitch weather = Scene.Find<HomeSwitch>("HomeSwitch");
		Sky sky = Scene.Find<Sky>("Sky");
		Light sun = Scene.Find<Light>("Sun");
		LensFlare flare = Scene.Find<LensFlare>("Sun");
		GUIText clock = Scene.Find<GUIText>("Clock");
		GUIText shadow = Scene.Find<GUIText>("ClockShadow_bot");
		GUIText temperature = Scene.Find<GUIText>("Temperatur_Main");
		GUITexture icon = Scene.Find<GUITexture>("Icon");
		// i + "0" rebuilds the names that Build made with i.ToString("00") for 0, 10, … 90; for
		// example, i = 3 gives "Clouds30". Only active layers are kept, in that order.
		string[] layers = Enumerable.Range(0, 10).Select(i => "Clouds" + i + "0").Where(name => Scene.Find(name).activeSelf).ToArray();
		Console.WriteLine("--- frame report");
		Console.WriteLine($"time: now {time.get_mNow() / 60:00}:{time.get_mNow() % 60:00}, sunrise {time.get_tSunrise()}, sunset {time.get_tSunset()}, {(time.get_daynightcheck() ? "day" : "night")}");
		Console.WriteLine($"weather: code {weather.getWeatherID()}, cover {weather.getCloudsPerc()}%");
		Console.WriteLine($"active: Rain {Shown("RainParticle")}, Snow {Shown("SnowParticle")}, Haze {Shown("HazeParticle")}, Lightning {Shown("Lightning")}");
		Console.WriteLine($"cloud layers: {(layers.Length == 0 ? "none" : string.Join(", ", layers))}");
		// Color has no ToString of its own, so each colour is cast to Color32, which prints its
		// 0–255 channels.
		Console.WriteLine($"sky: TimeOfDay {sky.Cycle.TimeOfDay:0.###}, Rayleigh {sky.Day.RayleighMultiplier:0.###}, Mie {sky.Day.MieMultiplier:0.###}, Brightness {sky.Day.Brightness:0.###}, Haziness {sky.Day.Haziness:0.###}, Day colour {(Color32)sky.Day.Color}, Night haziness {sky.Night.Haziness:0.###}, Sun light {sky.Sun.LightIntensity:0.###}, Sun coloring {sky.Sun.Coloring:0.###}");
		Console.WriteLine($"sun: position {sun.transform.position}, light {sun.intensity:0.###} ({On(sun.enabled)}), flare {flare.brightness:0.###} ({On(flare.enabled)})");
		Console.WriteLine($"tree light: {Scene.Find<Light>("TreeLight").intensity:0.###}");
		Console.WriteLine($"stars: emission {Scene.Find<ParticleSystem>("Stars").emissionRate:0.##}, {(Scene.Find<Renderer>("Stars").enabled ? "shown" : "hidden")}");
		Console.WriteLine($"flock: {Scene.Find<FlockController>("Flock")._childAmount} birds");
		Console.WriteLine($"sky dome: {Scene.Find("SkyDome").transform.eulerAngles.y:0.##} degrees");
		// The cloud colour is taken from the first active layer, and "-" stands in when none is
		// active.
		Console.WriteLine($"colours: cloud {(layers.Length == 0 ? "-" : Emission(layers[0]))}, leaves {Emission("Leaves")}, rain {Key("RainParticle", 0)}, snow {Key("SnowParticle", 2)}, fog {Emission("HazeParticle")}");
		Console.WriteLine($"lightning light: {Scene.Find<Light>("Lightning").intensity:0.###}");
		Console.WriteLine($"icon: {icon.texture?.name} at {icon.pixelInset}");
		Console.WriteLine($"clock: \"{clock.text}\", size {clock.fontSize}, position {clock.transform.position}, colour {(Color32)clock.material.color}, shadow \"{shadow.text}\" offset {shadow.pixelOffset} colour {(Color32)shadow.material.color}");
		Console.WriteLine($"temperature: \"{temperature.text}\", size {temperature.fontSize}, position {temperature.transform.position}, colour {(Color32)temperature.material.color}, black copy \"{Scene.Find<GUIText>("TemperatureBlack1").text}\"");
		Console.WriteLine($"forecast: {Texts("location", "sunrise", "sunrise_value", "sunset", "sunset_value", "humidity", "humidity_value", "pressure", "pressure_value", "windspeed", "windspeed_value")}");
		Console.WriteLine($"forecast days: {Texts(Columns("day"))}");
		Console.WriteLine($"forecast highs: {Texts(Columns("tempH"))}; lows: {Texts(Columns("tempL"))}");
		// An icon without a texture prints as an empty entry in the list.
		Console.WriteLine($"forecast icons: {string.Join(", ", Columns("icon").Select(name => Scene.Find<GUITexture>(name).texture?.name))}");
		Console.WriteLine($"forecast panels: top {Scene.Find<GUITexture>("ForecastTop").pixelInset}, bottom {Scene.Find<GUITexture>("ForecastBottom").pixelInset}, ready {Scene.Find<ForecastData>("Forecast").showForeacst()}");
		Console.WriteLine($"night light: x {Scene.Find("NightLight").transform.position.x:0.##}");
		Console.WriteLine($"rainbow: z {Scene.Find("Rainbow").transform.position.z:0.##}");
		Console.WriteLine($"theme: nature scene {(Scene.Find("NatureTheme").activeSelf ? "shown" : "hidden")}");
		Console.WriteLine($"leaves texture: {Scene.Find<Renderer>("Leaves").material.GetTexture("_MainTex")?.name}");
		Console.WriteLine($"shader: {Scene.Find<Renderer>("Ground").material.shader?.name}");
		Console.WriteLine($"sky clock readouts: {Texts("SkyClock", "SkyHaze")}");
		Console.WriteLine($"rain cloud: {Emission("RainCloud")}");
	}

	/// <summary>
	/// Reports whether the object is active, not whether any of its components is enabled.
	/// </summary>
	private static string Shown(string name) => On(Scene.Find(name).activeSelf);

	private static string On(bool on) => on ? "on" : "off";

	/// <summary>
	/// A material that never had "_EmisColor" set reads back as an all-zero colour, printed (0, 0,
	/// 0, 0).
	/// </summary>
	private static string Emission(string name) => ((Color32)Scene.Find<Renderer>(name).material.GetColor("_EmisColor")).ToString();

	/// <summary>
	/// colorAnimation returns a copy of the five keys, so reading it changes nothing; a key above 4
	/// throws.
	/// </summary>
	private static string Key(string name, int key) => ((Color32)Scene.Find<ParticleAnimator>(name).colorAnimation[key]).ToString();

	/// <summary>
	/// For example, "day" gives day, n1_day … n5_day: today's object, then those of the five
	/// following days, as Scene.Build named them.
	/// </summary>
	private static string[] Columns(string today) => new[] { today }.Concat(Enumerable.Range(1, 5).Select(day => "n" + day + "_" + today)).ToArray();

	/// <summary>
	/// A text that was never set joins in as an empty piece between the separators.
	/// </summary>
	private static string Texts(params string[] names) => string.Join(" | ", names.Select(name => Scene.Find<GUIText>(name).text));
}
