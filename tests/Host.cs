using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene lives in the stand-in's static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene and speaks to it as the host does. Sunrise and sunset are set around
/// the machine's clock, which TimeControl reads.
/// </summary>
public static class Host
{
	public static int Now => DateTime.Now.Hour * 60 + DateTime.Now.Minute;

	public static void Build(params string[] messages)
	{
		Scene.Build();
		Send(messages);
	}

	public static void Send(params string[] messages)
	{
		foreach (string message in messages) Scene.Send(message);
	}

	/// <summary>
	/// A new scene with this weather code and cover, sunrise and sunset that many minutes from now,
	/// after the given frames.
	/// </summary>
	public static void Weather(int code, int cover, int sunrise, int sunset, int frames = 1)
	{
		Build("HomeSwitch setWeatherID " + code, "HomeSwitch setCloudsPerc " + cover, "HomeSwitch setSunriseTime " + (Now + sunrise), "HomeSwitch setSunsetTime " + (Now + sunset));
		FrameLoop.Run(frames);
	}

	public static Sky Sky => Scene.Find<Sky>("Sky");

	public static Color32 Emission(string name) => Scene.Find<Renderer>(name).material.GetColor("_EmisColor");

	public static string[] ActiveLayers() => Enumerable.Range(0, 10).Select(i => "Clouds" + i + "0").Where(name => Scene.Find(name).activeSelf).ToArray();

	public static string Texts(params string[] names) => string.Join("|", names.Select(name => Scene.Find<GUIText>(name).text));
}
