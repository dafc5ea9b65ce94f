/*
 * Checks the texts, sizes, positions and colours of the clock, the temperature and its black
 * copies, the weather icon and the forecast panel. Each test builds the scene from host messages
 * with Host.Build and runs frames. Sizes and places arrive as numbers that the text scripts turn
 * into font sizes and screen fractions, and colours arrive alpha first, then red, green and blue.
 * The clock text is compared with DateTime.Now read both before and after the frame, so crossing a
 * minute during the frame still passes.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 5 to 8: the clock, the temperature, the weather icon and the forecast panel.
/// </summary>
public class TextTests
{
	[Fact]
	public void ClockShowsTheTimeWithItsSizePlaceColoursAndShadows()
	{
		// Alpha comes first in each colour: SendMColor 255,10,20,30 gives the clock colour
		// (10,20,30,255), and SendSColor 128,90,0,0 gives the shadow (90,0,0,128). Clock X 40 and
		// Y 80 become screen position 0.4, 0.8.
		Host.Build("TextEngine ShowClock yes", "TextEngine SetClock 242", "TextEngine SendClockSize 5", "TextEngine SendClockX 40", "TextEngine SendClockY 80", "TextEngine SendMColor 255,10,20,30", "TextEngine SendSColor 128,90,0,0");
		string before = DateTime.Now.ToString("HH:mm");
		FrameLoop.Run(1);
		GUIText clock = Scene.Find<GUIText>("Clock");
		GUIText shadow = Scene.Find<GUIText>("ClockShadow_bot");
		Assert.Contains(clock.text, new[] { before, DateTime.Now.ToString("HH:mm") });
		// Size 5 gives font size 72, and size 20 later gives 1080, so the font size is not a fixed
		// multiple of the sent size.
		Assert.Equal(72, clock.fontSize);
		Assert.Equal(new Vector3(0.4f, 0.8f, 0), clock.transform.position);
		Assert.Equal(new Color32(10, 20, 30, 255), (Color32)clock.material.color);
		Assert.Equal(clock.text, shadow.text);
		Assert.Equal(72, shadow.fontSize);
		Assert.Equal(clock.transform.position, shadow.transform.position);
		Assert.Equal(new Color32(90, 0, 0, 128), (Color32)shadow.material.color);
		// Each shadow copy sits one pixel off the clock in its own direction: the bottom copy
		// down, the right copy to the right.
		Assert.Equal(new Vector2(0, -1), shadow.pixelOffset);
		Assert.Equal(new Vector2(1, 0), Scene.Find<GUIText>("ClockShadow_right").pixelOffset);
		Host.Send("TextEngine SendClockSize 20");
		FrameLoop.Run(1);
		Assert.Equal(1080, clock.fontSize);
	}

	/// <summary>
	/// In the data, codes starting 24 give 24-hour formats and codes starting 12 give 12-hour ones.
	/// A last digit of 1 drops the leading zero, 2 keeps it, and 3 and 4 add the AM/PM marker.
	/// </summary>
	[Theory]
	[InlineData("241", "H:mm")]
	[InlineData("242", "HH:mm")]
	[InlineData("121", "h:mm")]
	[InlineData("122", "hh:mm")]
	[InlineData("123", "h:mm tt")]
	[InlineData("124", "hh:mm tt")]
	public void ClockFormatCodes(string code, string format)
	{
		Host.Build("TextEngine ShowClock yes", "TextEngine SetClock " + code);
		string before = DateTime.Now.ToString(format);
		FrameLoop.Run(1);
		Assert.Contains(Scene.Find<GUIText>("Clock").text, new[] { before, DateTime.Now.ToString(format) });
		Assert.Equal(Scene.Find<GUIText>("Clock").text, Scene.Find<GUIText>("ClockShadow_top").text);
	}

	[Fact]
	public void ClockKeepsItsTextForAnUnknownCodeAndEmptiesWhenHidden()
	{
		Host.Build("TextEngine ShowClock yes", "TextEngine SetClock 123");
		FrameLoop.Run(1);
		string shown = Scene.Find<GUIText>("Clock").text;
		// Code 999 matches no format, so the clock keeps the text it showed for code 123 rather
		// than clearing it.
		Host.Send("TextEngine SetClock 999");
		FrameLoop.Run(1);
		Assert.Equal(shown, Scene.Find<GUIText>("Clock").text);
		// Hiding the clock empties both the main text and the shadow copies.
		Host.Send("TextEngine ShowClock no");
		FrameLoop.Run(1);
		Assert.Equal("", Scene.Find<GUIText>("Clock").text);
		Assert.Equal("", Scene.Find<GUIText>("ClockShadow_left").text);
	}

	[Fact]
	public void TemperatureShowsTheHostsTextWithFourBlackCopies()
	{
		// Temperature size 4 gives font size 68, and X 15 and Y 90 become position 0.15, 0.9.
		Host.Build("Temperatur_Main setTemperature 21°", "TextEngine ShowTemp yes", "TextEngine SendTempSize 4", "TextEngine SendTempX 15", "TextEngine SendTempY 90", "TextEngine SendMColor 255,250,240,230");
		FrameLoop.Run(1);
		GUIText main = Scene.Find<GUIText>("Temperatur_Main");
		Assert.Equal("21°", main.text);
		Assert.Equal(68, main.fontSize);
		Assert.Equal(new Vector3(0.15f, 0.9f, 0), main.transform.position);
		Assert.Equal(new Color32(250, 240, 230, 255), (Color32)main.material.color);
		// All four copies, TemperatureBlack1 to TemperatureBlack4, share the text, size and
		// position and are black.
		for (int copy = 1; copy <= 4; copy++)
		{
			GUIText black = Scene.Find<GUIText>("TemperatureBlack" + copy);
			Assert.Equal("21°", black.text);
			Assert.Equal(68, black.fontSize);
			Assert.Equal(main.transform.position, black.transform.position);
			Assert.Equal(Color.black, black.material.color);
		}
		Host.Send("TextEngine ShowTemp no");
		FrameLoop.Run(1);
		Assert.Equal("", main.text);
		Assert.Equal("", Scene.Find<GUIText>("TemperatureBlack4").text);
	}

	/// <summary>
	/// Only the exact "yes" shows the icon, placed at the temperature and as high as its text.
	/// </summary>
	[Theory]
	[InlineData("yes", true)]
	[InlineData("Yes", false)]
	public void IconSitsBesideTheTemperatureOrHides(string show, bool shown)
	{
		// Two frames run here before the icon is read, unlike the single frame elsewhere.
		Host.Build("Temperatur_Main setTemperature 21°", "TextEngine ShowTemp yes", "TextEngine SendTempSize 4", "TextEngine SendTempX 15", "TextEngine SendTempY 90", "TextEngine ShowIcon " + show);
		FrameLoop.Run(2);
		GUITexture icon = Scene.Find<GUITexture>("Icon");
		// The 68-pixel square matches the temperature font size, and x -71 puts it left of the
		// anchor it shares with the text. Any value other than the exact "yes" leaves an empty
		// rect.
		Assert.Equal(shown ? new Rect(-71, -68, 68, 68) : new Rect(0, 0, 0, 0), icon.pixelInset);
		if (shown) Assert.Equal(new Vector3(0.15f, 0.9f, 0), icon.transform.position);
	}

	[Theory]
	[InlineData(511, -300, 300, "_511d")]
	[InlineData(511, 120, 600, "_511n")]
	[InlineData(0, -300, 300, "_900d")]
	[InlineData(0, 120, 600, "_900n")]
	public void IconTextureByCodeDayAndNight(int code, int sunrise, int sunset, string texture)
	{
		// Code 0 falls back to the 900 texture, and whether now is between sunrise and sunset
		// picks the d or n suffix.
		Host.Weather(code, 0, sunrise, sunset);
		Assert.Equal(texture, Scene.Find<GUITexture>("Icon").texture.name);
	}

	[Fact]
	public void ForecastPanelShowsTheHostsForecastOnceItHasSixDays()
	{
		// Everything except the day names is sent first, and showForeacst stays false until
		// setDayNames arrives.
		Host.Build("Forecast setLocation Seoul", "Forecast setSun Sunrise,Sunset,06:10,19:40", "Forecast setHumidity Humidity,64%", "Forecast setPressure Pressure,1012 hPa", "Forecast setWindspeed Wind,3 m/s",
			"Forecast setTemperature 1,2,3,4,5,6,7,8,9,10,11,12", "Forecast setIconID 201,300,511,600,701,0");
		FrameLoop.Run(1);
		ForecastData forecast = Scene.Find<ForecastData>("Forecast");
		Assert.False(forecast.showForeacst());
		Host.Send("Forecast setDayNames Mon,Tue,Wed,Thu,Fri,Sat");
		FrameLoop.Run(1);
		Assert.True(forecast.showForeacst());
		Assert.Equal("Seoul|Sunrise|06:10|Sunset|19:40|Humidity|64%|Pressure|1012 hPa|Wind|3 m/s", Host.Texts("location", "sunrise", "sunrise_value", "sunset", "sunset_value", "humidity", "humidity_value", "pressure", "pressure_value", "windspeed", "windspeed_value"));
		Assert.Equal("Mon|Tue|Wed|Thu|Fri|Sat", Host.Texts("day", "n1_day", "n2_day", "n3_day", "n4_day", "n5_day"));
		// The temperature list alternates high and low per day: 1 and 2 for the first day, 3 and 4
		// for the next, and so on.
		Assert.Equal("1|3|5|7|9|11", Host.Texts("tempH", "n1_tempH", "n2_tempH", "n3_tempH", "n4_tempH", "n5_tempH"));
		Assert.Equal("2|4|6|8|10|12", Host.Texts("tempL", "n1_tempL", "n2_tempL", "n3_tempL", "n4_tempL", "n5_tempL"));
		string[] icons = { "icon", "n1_icon", "n2_icon", "n3_icon", "n4_icon", "n5_icon" };
		// Icon codes map to group textures: 201 gives _200d, 701 gives _700d and 0 gives _900d,
		// while 300, 511 and 600 keep their own. All of them take the day suffix here.
		Assert.Equal(new[] { "_200d", "_300d", "_511d", "_600d", "_700d", "_900d" }, Array.ConvertAll(icons, name => Scene.Find<GUITexture>(name).texture.name));
	}

	[Fact]
	public void TooFewDayNamesThrow()
	{
		Host.Build();
		// Sending three names where six are read throws out of Send itself.
		Assert.Throws<IndexOutOfRangeException>(() => Host.Send("Forecast setDayNames Mon,Tue,Wed"));
	}

	[Theory]
	[InlineData(1920, 1080, -480, 960, 336)]
	[InlineData(1080, 1920, -537, 1074, 378)]
	public void ForecastPanelsFitLandscapeAndPortrait(int width, int height, float x, float panelWidth, float panelHeight)
	{
		Host.Build();
		// Panels follow the screen set before the frame. At 1920 wide the panel is 960 wide at x
		// -480, half its width, and at 1080 wide it is 1074 wide at x -537. The bottom panel sits
		// its own height below zero.
		Screen.width = width;
		Screen.height = height;
		FrameLoop.Run(1);
		Assert.Equal(new Rect(x, 3, panelWidth, panelHeight), Scene.Find<GUITexture>("ForecastTop").pixelInset);
		Assert.Equal(new Rect(x, -panelHeight, panelWidth, panelHeight), Scene.Find<GUITexture>("ForecastBottom").pixelInset);
		// Each icon is three twentieths of the panel width, so 144 for a 960 panel.
		Assert.Equal(panelWidth / 20 * 3, Scene.Find<GUITexture>("n3_icon").pixelInset.width);
	}
}
