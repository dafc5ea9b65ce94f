using UnityEngine;

/// <summary>
/// Reapplies the stored intensity each frame, so setLightIntensiry may be called before Start
/// without losing the value.
/// </summary>
public class TreeLight : MonoBehaviour {
	
	private Light _TLight;
	private float _TLightIntensity=0.5f;
	
	// Use this for initialization
	void Start () {
		_TLight = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {
		_TLight.intensity=_TLightIntensity;
	}
	
	public void setLightIntensiry(float LightIntensiry)
	{
		_TLightIntensity = LightIntensiry;	
		
	}
}
