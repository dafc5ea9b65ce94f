/*
 * Each frame it shows the temperature text given to setTemperature on a GUIText, or clears it,
 * according to the TextEngine's ShowTemp flag.
 */
using UnityEngine;

public class Temperature : MonoBehaviour {
	
	//文字模块
	TextEngine te;
	//显示的文字对象
	public GUIText temperature;
	
	private string temperatureText;
	
	private bool _showTemperature = true;
	
	void Start () {
		te = FindObjectOfType(typeof(TextEngine)) as TextEngine;
	}

	// Update is called once per frame
	void Update () {
		//获取文字模块设置状态
		_showTemperature = te.ShowTemp();
		
		// The flag was just reloaded from TextEngine, so a value passed to showTemperature is
		// overwritten before it is read.
		if (_showTemperature) {
			//如果文字模块需求显示
			temperature.text = this.temperatureText;
		} else {
			//不显示文字
			temperature.text = string.Empty;
		}
	}
	
	//设置当前的温度
	public void setTemperature(string temp) {
		this.temperatureText = temp;
	}
	
	public void showTemperature(bool opt) {
		this._showTemperature = opt;
	}
}
