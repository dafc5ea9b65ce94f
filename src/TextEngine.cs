/*
 * Holds on-screen text settings as plain strings and flags. They are written through the Show,
 * Send and Set methods and read every frame by the scaling, positioning and icon behaviours. Sizes
 * and positions stay text until those readers parse them as floats, so the default "0" values
 * parse to zero.
 */
using UnityEngine;

public class TextEngine : MonoBehaviour {
	
	private bool showTemp;
	private bool showClock;
	private bool showIcon=true;
	/// <summary>
	/// Temperature size and x, y position are kept as text; the position readers divide x and y by
	/// 100.
	/// </summary>
	private string sTemp="0", xTemp="0", yTemp="0";
	private string fClock="0", sClock="0", xClock="0", yClock="0", mColor="255,255,255,255", sColor="255,255,255,255";
	
	/// <summary>
	/// Only the exact, case-sensitive "yes" turns the icon on; any other text turns it off, and a
	/// null opt throws.
	/// </summary>
	public void ShowIcon(string opt)
	{
		if (opt.Equals("yes"))
		{
			showIcon=true;
		}
		else
		{
			showIcon=false;
		}
	}
	public bool ShowIcon()
	{
		return showIcon;
	}
	public void ShowTemp(string opt)
	{
		if (opt.Equals("yes"))
		{
			showTemp=true;
		}
		else
		{
			showTemp=false;
		}
	}
	public bool ShowTemp()
	{
		return showTemp;
	}
	public void SendTempSize(string tsize)
	{
		sTemp=tsize;
	}
	public string GetTempSize()
	{
		return sTemp;
	}
	
	public void SendTempX(string posX)
	{
		xTemp=posX;
	}
	public string GetTempX()
	{
		return xTemp;
	}
	
	public void SendTempY(string posY)
	{
		yTemp=posY;
	}
	public string GetTempY()
	{
		return yTemp;
	}
	
	public void ShowClock(string opt)
	{
		if (opt.Equals("yes"))
		{
			showClock=true;
		}
		else
		{
			showClock=false;
		}
	}
	public bool ShowClock()
	{
		return showClock;
	}
	
	public void SetClock(string hm)
	{
		fClock=hm;
	}
	public string GetClock()
	{
		return fClock;
	}
	
	public void SendClockSize(string csize)
	{
		sClock=csize;
	}
	public string GetClockSize()
	{
		return sClock;
	}
	
	public void SendClockX(string posX)
	{
		xClock=posX;
	}
	public string GetClockX()
	{
		return xClock;
	}
	
	public void SendClockY(string posY)
	{
		yClock=posY;
	}
	public string GetClockY()
	{
		return yClock;
	}
	
	public void SendMColor(string mmcolor)
	{
		mColor=mmcolor;
	}	
	public string GetMColor()
	{
		return mColor;
	}
	
	public void SendSColor(string sscolor)
	{
		sColor=sscolor;
	}	
	public string GetSColor()
	{
		return sColor;
	}
}
