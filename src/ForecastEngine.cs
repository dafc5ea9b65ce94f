/*
 * Every frame it reads the screen size, sizes and places two GUITexture panels, then lays out
 * today's weather inside the top panel and five forecast columns inside the bottom one. In
 * landscape each panel is half the screen wide; in portrait it is the screen width minus three
 * pixels on each side. The panels must be set first, because every later position and font size is
 * read back from their pixelInset. All font sizes come from the forecast icon width, so today's
 * text scales with the bottom panel too.
 */
using UnityEngine;
using System;

public class ForecastEngine : MonoBehaviour {
	//遮罩设定
	public GUIText screenx, screeny;
	public GUITexture top;
	public GUITexture bottom;
	/// <summary>
	/// Screen width and height, refreshed at the top of each Update and compared only to choose the
	/// orientation.
	/// </summary>
	private float sw,sh;
	
	//今日天气讯息
	public GUITexture icon;
	public GUIText day;
	public GUIText tempH;
	public GUIText tempL;
	public GUIText location;
	public GUIText sunrise;
	public GUIText sunset;
	public GUIText humidity;
	public GUIText pressure;
	public GUIText windspeed;
	public GUIText sunrise_value;
	public GUIText sunset_value;
	public GUIText humidity_value;
	public GUIText pressure_value;
	public GUIText windspeed_value;
	
	//未来天气讯息
	public GUITexture n1_icon;
	public GUIText n1_day;
	public GUIText n1_tempH;
	public GUIText n1_tempL;
	public GUITexture n2_icon;
	public GUIText n2_day;
	public GUIText n2_tempH;
	public GUIText n2_tempL;
	public GUITexture n3_icon;
	public GUIText n3_day;
	public GUIText n3_tempH;
	public GUIText n3_tempL;
	public GUITexture n4_icon;
	public GUIText n4_day;
	public GUIText n4_tempH;
	public GUIText n4_tempL;
	public GUITexture n5_icon;
	public GUIText n5_day;
	public GUIText n5_tempH;
	public GUIText n5_tempL;
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		//设定屏幕宽高
		sw = Screen.width; 
		sh = Screen.height;
		//设定图片位置
		if (sw>sh) { //横屏
			// Landscape, e.g. sw = 1280: width 640, height 640/20*7 = 224, x = -640 + 320 = -320,
			// so the panel spans equally either side of its anchor; top starts 3 px up, bottom
			// hangs 224 px down.
			this.top.pixelInset = new Rect((-1)*sw/2+sw/4, 3, sw-sw/2, (sw-sw/2)/20*7);
			this.bottom.pixelInset = new Rect((-1)*sw/2+sw/4, ((sw-sw/2)/20*7)*(-1), sw-sw/2, (sw-sw/2)/20*7);
		} else { //竖屏
			// Portrait, e.g. sw = 720: width 714, x = -357, height (720-360)/20*14 = 252; the
			// height still follows half the width, not the screen height.
			this.top.pixelInset = new Rect((-1)*sw/2+3, 3, sw-6, (sw-sw/2)/20*14);
			this.bottom.pixelInset = new Rect((-1)*sw/2+3, ((sw-sw/2)/20*14)*(-1), sw-6, (sw-sw/2)/20*14);
		}
		
		//下拉式遮罩内界面设计
		
		float n_view_width = this.bottom.pixelInset.width;
		float n_view_height = this.bottom.pixelInset.height;
		
		// Columns sit a fifth of the panel width apart. For width 640: icon 96, n_in_w 128,
		// n_in_w2 256, so the icon left edges are -304, -176, -48, 80 and 208, putting their
		// centres at -256, -128, 0, 128 and 256.
		float n_icon_width = n_view_width/20*3;
		float n_icon_height = n_icon_width;
		float n_in_w = n_view_width/20*4; //view内左右坐标点1
		float n_in_w2 = n_view_width/20*8; //view内左右坐标点2
		//接口图片
		this.n1_icon.pixelInset = new Rect((n_in_w2+n_icon_width/2)*(-1), n_view_height/5*3*(-1), n_icon_width, n_icon_height);
		// All five icons share y = -3/5 of the bottom panel height, e.g. -134.4 for 224, so they
		// sit in its upper part.
		this.n2_icon.pixelInset = new Rect((n_in_w+n_icon_width/2)*(-1), n_view_height/5*3*(-1), n_icon_width, n_icon_height);
		this.n3_icon.pixelInset = new Rect(n_icon_width/2*(-1), n_view_height/5*3*(-1), n_icon_width, n_icon_height);
		this.n4_icon.pixelInset = new Rect(n_in_w-n_icon_width/2, n_view_height/5*3*(-1), n_icon_width, n_icon_height);
		this.n5_icon.pixelInset = new Rect(n_in_w2-n_icon_width/2, n_view_height/5*3*(-1), n_icon_width, n_icon_height);
		//接口文字
		float n_textsize_day = Mathf.Min(n_icon_width, n_icon_height)*0.3F;
		// Math.Ceiling then ToInt32 rounds up to a whole font size: 96 * 0.3 = 28.8 gives 29.
		n1_day.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		n2_day.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		n3_day.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		n4_day.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		n5_day.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		
		// x is the icon's left edge plus half its width, i.e. its centre; y is 1.1 icon heights
		// above the icon's bottom edge, just over its top.
		n1_day.pixelOffset = new Vector2(this.n1_icon.pixelInset.x+n_icon_width/2, this.n1_icon.pixelInset.y+(n_icon_height*1.1F));
		n2_day.pixelOffset = new Vector2(this.n2_icon.pixelInset.x+n_icon_width/2, this.n2_icon.pixelInset.y+(n_icon_height*1.1F));
		n3_day.pixelOffset = new Vector2(this.n3_icon.pixelInset.x+n_icon_width/2, this.n3_icon.pixelInset.y+(n_icon_height*1.1F));
		n4_day.pixelOffset = new Vector2(this.n4_icon.pixelInset.x+n_icon_width/2, this.n4_icon.pixelInset.y+(n_icon_height*1.1F));
		n5_day.pixelOffset = new Vector2(this.n5_icon.pixelInset.x+n_icon_width/2, this.n5_icon.pixelInset.y+(n_icon_height*1.1F));
		
		float n_textsize_tempH = Mathf.Min(n_icon_width, n_icon_height)*0.3F;
		n1_tempH.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempH));
		n2_tempH.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempH));
		n3_tempH.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempH));
		n4_tempH.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempH));
		n5_tempH.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempH));
		
		// Same x as the day label; the high temperature sits 0.155 icon heights below the icon,
		// the low one 0.6 below.
		n1_tempH.pixelOffset = new Vector2(this.n1_icon.pixelInset.x+n_icon_width/2, this.n1_icon.pixelInset.y+(n_icon_height*(-0.155F)));
		n2_tempH.pixelOffset = new Vector2(this.n2_icon.pixelInset.x+n_icon_width/2, this.n2_icon.pixelInset.y+(n_icon_height*(-0.155F)));
		n3_tempH.pixelOffset = new Vector2(this.n3_icon.pixelInset.x+n_icon_width/2, this.n3_icon.pixelInset.y+(n_icon_height*(-0.155F)));
		n4_tempH.pixelOffset = new Vector2(this.n4_icon.pixelInset.x+n_icon_width/2, this.n4_icon.pixelInset.y+(n_icon_height*(-0.155F)));
		n5_tempH.pixelOffset = new Vector2(this.n5_icon.pixelInset.x+n_icon_width/2, this.n5_icon.pixelInset.y+(n_icon_height*(-0.155F)));
		
		// The smaller factor gives 96 * 0.23 = 22.08, rounded up to 23.
		float n_textsize_tempL = Mathf.Min(n_icon_width, n_icon_height)*0.23F;
		n1_tempL.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		n2_tempL.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		n3_tempL.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		n4_tempL.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		n5_tempL.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		
		n1_tempL.pixelOffset = new Vector2(this.n1_icon.pixelInset.x+n_icon_width/2, this.n1_icon.pixelInset.y+(n_icon_height*(-0.6F)));
		n2_tempL.pixelOffset = new Vector2(this.n2_icon.pixelInset.x+n_icon_width/2, this.n2_icon.pixelInset.y+(n_icon_height*(-0.6F)));
		n3_tempL.pixelOffset = new Vector2(this.n3_icon.pixelInset.x+n_icon_width/2, this.n3_icon.pixelInset.y+(n_icon_height*(-0.6F)));
		n4_tempL.pixelOffset = new Vector2(this.n4_icon.pixelInset.x+n_icon_width/2, this.n4_icon.pixelInset.y+(n_icon_height*(-0.6F)));
		n5_tempL.pixelOffset = new Vector2(this.n5_icon.pixelInset.x+n_icon_width/2, this.n5_icon.pixelInset.y+(n_icon_height*(-0.6F)));
		
		//掩盖内界面设计
		
		float view_width = this.top.pixelInset.width;
		float view_height = this.top.pixelInset.height;
		
		// Today's icon uses the top panel's width; both panels are equally wide in either
		// orientation, so it matches the forecast icon size.
		float icon_width = view_width/20*3;
		float icon_height = icon_width;
		
		// x reuses the bottom panel's first-column offset, so it lines up over the first forecast
		// column; y = 2/5 of the top panel height places it in that panel's upper part.
		this.icon.pixelInset = new Rect((n_in_w2+n_icon_width/2)*(-1), view_height/5*2, icon_width, icon_height);
		
		// Today's texts reuse the forecast font sizes computed above; only their offsets differ
		// (-0.2 and -0.645 for the temperatures).
		day.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		day.pixelOffset = new Vector2(this.icon.pixelInset.x+icon_width/2, this.icon.pixelInset.y+(icon_height*1.1F));
		
		tempH.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempH));
		tempH.pixelOffset = new Vector2(this.icon.pixelInset.x+icon_width/2, this.icon.pixelInset.y+(icon_height*(-0.2F)));
		
		tempL.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		tempL.pixelOffset = new Vector2(this.icon.pixelInset.x+icon_width/2, this.icon.pixelInset.y+(icon_height*(-0.645F)));
		
		location.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_day));
		// Value column x = view_width*0.4 + icon_width/2, e.g. 256 + 48 = 304 for width 640;
		// location and every *_value text share it.
		location.pixelOffset = new Vector2((view_width/20*8)-icon_width/2+icon_width, this.icon.pixelInset.y+(icon_height*1.1F));
		
		sunrise.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		// Label column x = -(view_width*0.2 + n_icon_width/2), e.g. -176, the second forecast
		// column's left edge. Rows step down by 0.3 icon heights from 0.5955 to -0.645, each label
		// on the same row as its value.
		sunrise.pixelOffset = new Vector2((view_width/20*4+n_icon_width/2)*(-1), this.icon.pixelInset.y+(icon_height*0.5955F));
		
		sunrise_value.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		sunrise_value.pixelOffset = new Vector2((view_width/20*8)-icon_width/2+icon_width, this.icon.pixelInset.y+(icon_height*0.5955F));
		
		sunset.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		sunset.pixelOffset = new Vector2((view_width/20*4+n_icon_width/2)*(-1), this.icon.pixelInset.y+(icon_height*0.2955F));
		
		sunset_value.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		sunset_value.pixelOffset = new Vector2((view_width/20*8)-icon_width/2+icon_width, this.icon.pixelInset.y+(icon_height*0.2955F));
		
		humidity.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		humidity.pixelOffset = new Vector2((view_width/20*4+n_icon_width/2)*(-1), this.icon.pixelInset.y+(icon_height*(-0.045F)));
		
		humidity_value.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		humidity_value.pixelOffset = new Vector2((view_width/20*8)-icon_width/2+icon_width, this.icon.pixelInset.y+(icon_height*(-0.045F)));
		
		pressure.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		pressure.pixelOffset = new Vector2((view_width/20*4+n_icon_width/2)*(-1), this.icon.pixelInset.y+(icon_height*(-0.345F)));
		
		pressure_value.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		pressure_value.pixelOffset = new Vector2((view_width/20*8)-icon_width/2+icon_width, this.icon.pixelInset.y+(icon_height*(-0.345F)));
		
		windspeed.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		windspeed.pixelOffset = new Vector2((view_width/20*4+n_icon_width/2)*(-1), this.icon.pixelInset.y+(icon_height*(-0.645F)));
		
		windspeed_value.fontSize = Convert.ToInt32(Math.Ceiling(n_textsize_tempL));
		windspeed_value.pixelOffset = new Vector2((view_width/20*8)-icon_width/2+icon_width, this.icon.pixelInset.y+(icon_height*(-0.645F)));
		
	}
}
