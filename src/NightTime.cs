/*
 * Each frame copies clock values from the TimeControl found once in Start, then parks this light
 * at x = -200 by day, or at night slides it along x in proportion to how much of the night has
 * passed.
 */
using UnityEngine;

public class NightTime : MonoBehaviour {
	
	private TimeControl tc;
	
	public Transform mlight;
	
	private int _tNow;
	private float _sNow;
	private float _msNow;
	private int _tSunrise;
	private int _tSunset;
	private int _nightMin2;
	private int _nightMinNow;
	private bool _daynightcheck;
	
	
	// Use this for initialization
	void Start () {
		tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
	}
	
	// Update is called once per fram
	void Update () {
		_tNow = tc.get_mNow();
		_sNow = tc.get_sNow();
		_msNow = tc.get_msNow();
		_daynightcheck = tc.get_daynightcheck();
		_nightMin2 = tc.get_nightMin2();
		_nightMinNow = tc.get_nightMinNow();
		
		
		//检测是否白天 并隐藏夜灯
		if (_daynightcheck) {
			Vector3 pos = transform.position;
			pos.x = -200;
			transform.position = pos;
		} else {
			this.setNightlight ();
		}
	}
	
	//设置夜灯位置
	private void setNightlight() {
		
		Vector3 nlvector = transform.position;
		
		// Copying into a float makes the division below floating-point rather than integer.
		float now_vector = _nightMin2;
		// Landscape example with _nightMin2 = 600 and 300 elapsed: -33/600*300*-1 - 33 = -16.5; x
		// runs from -33 at the start of night to 0 when elapsed reaches _nightMin2, and portrait
		// uses -18 in place of -33.
		float now_now = _nightMinNow + _sNow + _msNow;
		float set_now;
		if (Screen.width > Screen.height) {
			//横屏
			set_now = -33 / now_vector * now_now * -1 + -33;
		} else {
			//竖屏
			set_now = -18 / now_vector * now_now * -1 + -18;
		}
		
		nlvector.x = set_now;
		
		
		
		transform.position = nlvector;
	}
}
