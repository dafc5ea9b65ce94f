/*
 * Places a GUITexture icon beside the temperature text and chooses its picture from a numeric id
 * and a day flag. Update reads TextEngine's icon switch each frame and either sizes the icon to
 * the text's height or shrinks it to nothing. setIcon only swaps the texture, so position and
 * picture are set independently.
 */
using UnityEngine;

public class iddIcon_pos : MonoBehaviour {
	
	private TextEngine te;
	private bool _showIcon;
	
	public GUITexture idd;
	public GUIText temp;
	
	public Texture _200d, _200n, _300d, _300n, _500d, _500n, _511d, _511n, _600d, _600n, _700d, _700n,_800d, _800n, _801d, _801n, _802d, _802n, _803d, _803n, _804d, _804n, _900d, _900n, _901d, _901n, _902d, _902n, _903d, _903n,_904d, _904n, _905d, _905n, _906d, _906n;
	
	// Use this for initialization
	void Start () {
		te=FindObjectOfType(typeof(TextEngine)) as TextEngine;
	}
	
	// Update is called once per frame
	void Update () {
		_showIcon=te.ShowIcon();
		if(_showIcon)
		{
			Vector3 cPos=idd.transform.position;
			Vector3 tPos=temp.transform.position;
			
			cPos.x=tPos.x;
			cPos.y=tPos.y;
			idd.transform.position=cPos;
			Rect tPix=temp.GetScreenRect();
	
			// Makes a square as tall as the text, shifted left by its height plus 3 pixels and
			// down by its height; a 40-pixel-high text gives Rect(-43, -40, 40, 40).
			Rect rPix = new Rect(tPix.height*-1f - 3, tPix.height*-1f, tPix.height, tPix.height);
			idd.pixelInset=rPix;
		}
		else
		{
			// A zero-size inset hides the icon while keeping its last position.
			Rect rPix = new Rect(0, 0, 0, 0);
			idd.pixelInset=rPix;
		}
	}
	
	/// <summary>
	/// dn true picks the d textures and false the n set. Each range shares one texture except 511
	/// and each id of 800-804 and 900-906. Any id outside these, such as 700 or 400, gets the 900
	/// texture.
	/// </summary>
	public void setIcon (int id,bool dn)
	{   if(dn)
		{
		
		
		if (id>=200 && id<=232)
		{
			idd.texture=_200d;
		}
		else if (id>=300 && id<=321)
		{
			idd.texture=_300d;
		}
		else if (id>=500 && id<=522)
		{
			if(id==511)
			{
				idd.texture=_511d;
			}
			else
			{
			idd.texture=_500d;
			}
		}
		else if (id>=600 && id<=621)
		{
			idd.texture=_600d;
		}
		else if (id>=701 && id<=741)
		{
			idd.texture=_700d;
		}
		else if (id>=800 && id<=804)
		{
			// Exactly one of these ids can match, so the separate ifs act like an else chain.
			if (id==800)
			{
				idd.texture=_800d;
			}
			if (id==801)
			{
				idd.texture=_801d;
			}
			if (id==802)
			{
				idd.texture=_802d;
			}
			if (id==803)
			{
				idd.texture=_803d;
			}
			if (id==804)
			{
				idd.texture=_804d;
			}
		}
		else if (id==900)
		{
			idd.texture=_900d;
		}
		else if (id==901)
		{
			idd.texture=_901d;
		}
		else if (id==902)
		{
			idd.texture=_902d;
		}
		else if (id==903)
		{
			idd.texture=_903d;
		}
		else if (id==904)
		{
			idd.texture=_904d;
		}
		else if (id==905)
		{
			idd.texture=_905d;
		}
		else if (id==906)
		{
			idd.texture=_906d;
		}
		else
		{
			idd.texture=_900d;
		}
		}
		else 
		{
			if (id>=200 && id<=232)
			{
				idd.texture=_200n;
			}
			else if (id>=300 && id<=321)
			{
				idd.texture=_300n;
			}
			else if (id>=500 && id<=522)
			{
				if(id==511)
				{
					idd.texture=_511n;
				}
				else
				{
					idd.texture=_500n;
				}
			}
			else if (id>=600 && id<=621)
			{
				idd.texture=_600n;
			}
			else if (id>=701 && id<=741)
			{
				idd.texture=_700n;
			}
			else if (id>=800 && id<=804)
			{
				if (id==800)
				{
					idd.texture=_800n;
				}
				if (id==801)
				{
					idd.texture=_801n;
				}
				if (id==802)
				{
					idd.texture=_802n;
				}
				if (id==803)
				{
					idd.texture=_803n;
				}
				if (id==804)
				{
					idd.texture=_804n;
				}
			}
			else if (id==900)
			{
				idd.texture=_900n;
			}
			else if (id==901)
			{
				idd.texture=_901n;
			}
			else if (id==902)
			{
				idd.texture=_902n;
			}
			else if (id==903)
			{
				idd.texture=_903n;
			}
			else if (id==904)
			{
				idd.texture=_904n;
			}
			else if (id==905)
			{
				idd.texture=_905n;
			}
			else if (id==906)
			{
				idd.texture=_906n;
			}
			else
			{
				idd.texture=_900n;
			}
		}
	}
}
