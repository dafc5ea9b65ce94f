using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of the scene, which a Unity scene file did: every component of src/ on an
/// object, every public field that a component reads set to the object it means, and the tags that
/// the presets search. Objects are made in the order their Updates are to run: the time and the
/// weather first, then what the presets feed, then the texts. The example and the tests build
/// this same scene.
/// </summary>
public static class Scene
{
	private static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	public static void Build()
	{
		FrameLoop.Clear();
		objects.Clear();
		Screen.width = 1920;
		Screen.height = 1080;

		Add<HomeSwitch>("HomeSwitch");
		Add<TimeControl>("TimeControl");
		Add<TextEngine>("TextEngine");
		Add<Sky>("Sky");
		ChangeColor changeColor = Add<ChangeColor>("Sky");
		changeColor.test = Text("SkyClock");
		changeColor.test2 = Text("SkyHaze");
		CloudControl cloudControl = Add<CloudControl>("CloudControl");
		Engine engine = Add<Engine>("Engine");
		GameObject weather = Make("Weather", "Weather");
		weather.AddComponent<Sunny>();
		weather.AddComponent<Rain>();
		weather.AddComponent<Snow>();
		weather.AddComponent<Fog>();
		weather.AddComponent<Mist>();
		weather.AddComponent<Dizzle>();
		Thunderstorm thunderstorm = weather.AddComponent<Thunderstorm>();

		Add<Camera>("MainCamera", "MainCamera");
		Add<FlockControl>("MainCamera")._flock = Add<FlockController>("Flock");
		Add<Light>("Sun", "Sun");
		Add<LensFlare>("Sun");
		SunControl sunControl = Add<SunControl>("Sun");
		DayTime dayTime = Add<DayTime>("Sun");
		dayTime.slight = sunControl.Sun = sunControl.transform;
		dayTime.target = sunControl.Target = Make("SunTarget").transform;
		sunControl.Target.position = new Vector3(0, 0, 10);
		Add<Light>("TreeLight", "TreeLight");
		Add<TreeLight>("TreeLight");
		Add<ParticleSystem>("Stars", "Stars");
		Add<Renderer>("Stars");
		Add<StarBox>("Stars");
		Add<Renderer>("Leaves", "Leaves");
		Add<LeavesLightControl>("Leaves");
		Blank(Add<LeavesSeason>("Leaves"));
		SkyDomeControl skyDome = Add<SkyDomeControl>("SkyDome", "SkyDome");
		skyDome._skydome = skyDome.transform;
		for (int i = 0; i < 100; i += 10)
		{
			string name = "Clouds" + i.ToString("00");
			Add<Renderer>(name, "Cloud");
			Cloud cloud = Add<Cloud>(name);
			cloud._cloud = cloud.transform;
			Set(engine, name, cloud.gameObject);
			Set(cloudControl, name, cloud.gameObject);
		}

		engine.RainParticle = Particles("RainParticle", "Rain1");
		Add<Rain1>("RainParticle").pa = Add<ParticleAnimator>("RainParticle");
		engine.SnowParticle = Particles("SnowParticle", "Snow1");
		Add<Snow1>("SnowParticle").pa = Add<ParticleAnimator>("SnowParticle");
		engine.HazeParticle = Particles("HazeParticle", "Haze");
		Add<Fogg>("HazeParticle");
		thunderstorm.LightningLight = Add<Light>("Lightning");
		engine.Lightning = Add<lighnting>("Lightning").gameObject;
		Particles("RainCloud", "Untagged");
		Add<CloudRain>("RainCloud");
		Add<CloundRandomX>("CloudRandomX").transform.position = new Vector3(-25, 5, 0);

		GUIText clock = Words("Clock", "Clock", "Main");
		Add<Clock>("Clock").clock = clock;
		foreach (string side in new[] { "bot", "top", "left", "right" })
		{
			GUIText copy = Words("ClockShadow_" + side, "Clock", "Shadow");
			Add<ClockShadow>(copy.name).clock = copy;
			shadow_position shadow = Add<shadow_position>(copy.name);
			shadow.mainText = clock;
			shadow.todoText = copy;
			shadow.opt = side;
		}
		GUIText temperature = Words("Temperatur_Main", "Temp", "Main");
		Add<Temperature>("Temperatur_Main").temperature = temperature;
		colorBlack black = Add<colorBlack>("Temperatur_Main");
		black.tGui1 = Words("TemperatureBlack1", "Temp", null);
		black.tGui2 = Words("TemperatureBlack2", "Temp", null);
		black.tGui3 = Words("TemperatureBlack3", "Temp", null);
		black.tGui4 = Words("TemperatureBlack4", "Temp", null);
		iddIcon_pos icon = Add<iddIcon_pos>("Icon");
		icon.idd = Add<GUITexture>("Icon");
		icon.temp = temperature;
		Blank(icon);

		ForecastData data = Add<ForecastData>("Forecast");
		ForecastEngine panel = Add<ForecastEngine>("Forecast");
		Blank(data);
		panel.top = Add<GUITexture>("ForecastTop");
		panel.bottom = Add<GUITexture>("ForecastBottom");
		panel.location = data.location_v = Text("location");
		panel.sunrise = data.sunrise_label = Text("sunrise");
		panel.sunrise_value = data.sunrise_v = Text("sunrise_value");
		panel.sunset = data.sunset_label = Text("sunset");
		panel.sunset_value = data.sunset_v = Text("sunset_value");
		panel.humidity = data.humidity_label = Text("humidity");
		panel.humidity_value = data.humidity_v = Text("humidity_value");
		panel.pressure = data.pressure_label = Text("pressure");
		panel.pressure_value = data.pressure_v = Text("pressure_value");
		panel.windspeed = data.windspeed_label = Text("windspeed");
		panel.windspeed_value = data.windspeed_v = Text("windspeed_value");
		panel.icon = data.day1_icon = Add<GUITexture>("icon");
		panel.day = data.day1name_label = Text("day");
		panel.tempH = data.day1H_label = Text("tempH");
		panel.tempL = data.day1L_label = Text("tempL");
		for (int day = 1; day <= 5; day++)
		{
			string n = "n" + day + "_", d = "day" + (day + 1);
			Set(panel, n + "icon", Set(data, d + "_icon", Add<GUITexture>(n + "icon")));
			Set(panel, n + "day", Set(data, d + "name_label", Text(n + "day")));
			Set(panel, n + "tempH", Set(data, d + "H_label", Text(n + "tempH")));
			Set(panel, n + "tempL", Set(data, d + "L_label", Text(n + "tempL")));
		}

		Add<NightTime>("NightLight");
		Add<Rainbow>("Rainbow");
		Add<Renderer>("Ground");
		Add<ShaderChange>("Ground");
		Add<ThemeControl>("ThemeControl").NatureTheme = Make("NatureTheme");
	}

	/// <summary>
	/// Delivers one message of the host, "Object method argument"; the argument is the rest of the
	/// line.
	/// </summary>
	public static void Send(string line)
	{
		string[] parts = line.Split(' ', 3);
		GameObject.Find(parts[0]).SendMessage(parts[1], parts.Length > 2 ? parts[2] : string.Empty);
	}

	/// <summary>
	/// The scene's object of that name, shown or hidden.
	/// </summary>
	public static GameObject Find(string name)
	{
		return objects[name];
	}

	public static T Find<T>(string name) where T : Component
	{
		return objects[name].GetComponent<T>();
	}

	private static GameObject Make(string name, string tag = "Untagged")
	{
		return objects[name] = new GameObject(name) { tag = tag };
	}

	/// <summary>
	/// Adds the component to the object of that name, made (with the tag) if there is none yet.
	/// </summary>
	private static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return (objects.GetValueOrDefault(name) ?? Make(name, tag)).AddComponent<T>();
	}

	private static GUIText Text(string name)
	{
		return Add<GUIText>(name);
	}

	/// <summary>
	/// A text laid out by TextEngine's clock or temperature settings, coloured by its main or shadow
	/// colour, or by neither.
	/// </summary>
	private static GUIText Words(string name, string kind, string colour)
	{
		GUIText text = Text(name);
		TextScale scale = Add<TextScale>(name);
		scale.t = text;
		scale.tc = kind;
		if (kind == "Clock") Add<TransformClock>(name).clock = text.transform;
		else Add<TransformTemp>(name).temperature = text.transform;
		if (colour == null) return text;
		ColorChanger changer = Add<ColorChanger>(name);
		changer.thisText = text;
		changer.tc = colour;
		return text;
	}

	private static GameObject Particles(string name, string tag)
	{
		Add<ParticleSystem>(name, tag);
		return Add<Renderer>(name).gameObject;
	}

	/// <summary>
	/// Every public texture field gets a blank placeholder named after the field.
	/// </summary>
	private static void Blank(object component)
	{
		foreach (FieldInfo field in component.GetType().GetFields())
		{
			if (field.FieldType == typeof(Texture)) field.SetValue(component, new Texture { name = field.Name });
		}
	}

	private static object Set(object component, string field, object value)
	{
		component.GetType().GetField(field).SetValue(component, value);
		return value;
	}
}
