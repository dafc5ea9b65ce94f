/*
 * Each frame it reads clock values from TimeControl, turns Sun toward Target, applies the stored
 * light intensity and flare brightness, and by day moves this object along a parabola. Start must
 * find TimeControl, Light and LensFlare before Update uses them; intensity and brightness stay 0
 * until their setters run.
 */
using UnityEngine;

public class SunControl : MonoBehaviour {
	

	private Light  SunLight;
	private LensFlare SunFlare;
	
	private float _SunLightIntensity;
	private float _SunFlareSize;
	
	public Transform Sun;
	
	public Transform Target;

	private TimeControl tc;
	private bool _daynightcheck;
	private int _tNow;
	private float _sNow;
	private int _dayMin2;
	private int _dayMinNow;
	
	// Use this for initialization
	void Start () {
		
		tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
		
		SunLight = GetComponent<Light>();
		SunFlare = GetComponent<LensFlare>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		_tNow = tc.get_mNow();
		_sNow = tc.get_sNow();
		_daynightcheck = tc.get_daynightcheck();
		_dayMin2 = tc.get_dayMin2();
		_dayMinNow = tc.get_dayMinNow();
		
		Sun.LookAt(Target);
		
		SunLight.intensity = this._SunLightIntensity;
		SunFlare.brightness = this._SunFlareSize;
		
		//白天时设置太阳位置
		if (_daynightcheck) {
			this.setDaylight();
		}
	}
	
	private void setDaylight() {
		
		Vector3 lvector = transform.position;
		
		float now_vector = _dayMin2;
		float now_now = _dayMinNow + _sNow;		
		// With _dayMin2 = 600 and 300 elapsed: -6/600*300*-1 - 6 = -3; x runs from -6 at the start
		// of day to 0 when elapsed reaches _dayMin2.
		float set_now = -6 / now_vector * now_now * -1 + -6;
		
		//设定坐标系范围
		lvector.x = set_now;
		// y = -0.2336 x² + 1.8: about -6.61 at x = -6, -0.30 at x = -3, peaking at 1.8 at x = 0.
		lvector.y = (set_now * -1) * (set_now * -1) * (-0.2336F) + 1.8F;
		
		transform.position = lvector;
	}
	
	public void setLightIntensiry(float LightIntensiry) {
		
		this._SunLightIntensity = LightIntensiry;
	}
	
	public float getLightIntensiry() {
		return this._SunLightIntensity;
	}
	
	public void setSunSize(float FlareSize) {
		
		this._SunFlareSize = FlareSize;
	}
}
