/*
 * Each frame it finds TimeControl and shows the rainbow at z = 0 only when it is day,
 * SetRainbow(true) has been called and HomeSwitch reports a weather ID above 621; in every other
 * case it is pushed to z = -1000.
 */
using UnityEngine;

public class Rainbow : MonoBehaviour {
	
	private TimeControl tc;
	
	private HomeSwitch hs;
	private int weatherID;
	
	private bool showRainbow;
	
	private int _tNow;
	private int _tSunrise;
	private int _tSunset;
	private bool _daynightcheck;
	
	void Update () {
		
		tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
		_tNow = tc.get_mNow();
		_tSunrise =tc.get_tSunrise();
		_tSunset = tc.get_tSunset();
		_daynightcheck = tc.get_daynightcheck();
		
		if (_daynightcheck) {
			
			if (this.showRainbow) {
				//如果是自然地图 检测天气ID范围
				hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
				weatherID = hs.getWeatherID();

				Vector3 pos = transform.position;
				// Example: ID 621 hides it, 622 shows it.
				if (weatherID <= 621) {
					pos.z = -1000;
					transform.position = pos;
				}else{
					pos.z = 0;
					transform.position = pos;
				}
				
			}else{
				Vector3 pos = transform.position;
				pos.z = -1000;
				transform.position = pos;
			}
		} else {
			Vector3 pos = transform.position;
			pos.z = -1000;
			transform.position = pos;
		}
	}
	
	
	public void SetRainbow(bool opt) {
		
		this.showRainbow = opt;
	}
}
