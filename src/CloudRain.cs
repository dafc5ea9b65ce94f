/*
 * Tints a rain cloud by time of day and drifts it to the right. In the minute before sunrise or
 * sunset, its emission colour fades between a dark night colour and a grey rain colour. Otherwise
 * it holds the night colour at night and the rain colour by day.
 */
using UnityEngine;

public class CloudRain : MonoBehaviour
{
		private TimeControl tc;
		private HomeSwitch hs;
		private Color nightcolor;
		private Color daycolor;
		private Color raincolor;
		private Color lerpcolor;
		private ParticleSystem ps;
		private float fadetime = 60f;
		private int weatherID;
		private int _tNow;
		private int _tSunrise;
		private int _tSunset;
		private float td, tn;
		private bool _daynightcheck;

		// Use this for initialization
		void Start () {
				renderer.material.shader = Shader.Find("Mobile/Particles/VertexLit Blended");
				ps = GetComponent<ParticleSystem>();
				nightcolor = new Color32(14,14,14,255);
				daycolor = new Color32(255,255,255,255);
				raincolor = new Color32(50,50,50,255);
		}

		void Update () {
				tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
				_tNow = tc.get_mNow ();
				_tSunrise = tc.get_tSunrise();
				_tSunset = tc.get_tSunset();
				_daynightcheck = tc.get_daynightcheck ();
				if ((_tNow + 1) == _tSunrise){
						lerpcolor = Color.Lerp(nightcolor, raincolor, td);
						renderer.material.SetColor("_EmisColor", lerpcolor);
						// td grows by deltaTime/60, so a full fade takes 60 seconds, then starts
						// again from 0 if the minute runs longer.
						if (td < 1){td += Time.deltaTime/fadetime;}
						if (td >= 1){td = 0;}
				}else if (!_daynightcheck){
						renderer.material.SetColor("_EmisColor", nightcolor);
						td = 0;
				}

				// This block runs after the sunrise block, so when both set a colour in the same
				// frame, this block's colour is the one kept.
				if ((_tNow + 1) == _tSunset){
						lerpcolor = Color.Lerp(raincolor, nightcolor, tn);
						renderer.material.SetColor("_EmisColor", lerpcolor);
						if (tn < 1){tn += Time.deltaTime/fadetime;}
						if (tn >= 1){tn = 0;}
				}else if (_daynightcheck){
						renderer.material.SetColor("_EmisColor", raincolor);
						tn = 0;
				}
				ps.renderer.enabled = true;
				Vector3 pos = transform.position;
				// The cloud wraps from x=30 back to -30, and otherwise moves 0.01 per frame.
				if (pos.x >= 30) {
						pos.x = -30;
						transform.position = pos;
				} else {
						pos.x = pos.x + 0.01f;
						transform.position = pos;
				}
		}
}
