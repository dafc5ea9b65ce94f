using UnityEngine;

public class SkyDomeControl : MonoBehaviour {
	
	//自定义的不旋转的锚点
	public Transform _skydome;
	
	private float _sVector = 190;
	
	// Update is called once per frame
	void Update () {
		//设定不旋转
		_skydome.eulerAngles = new Vector3(0, this._sVector, 0);
	}
	
	public void setVector(float sVector) {
		this._sVector = sVector;
	}
}
