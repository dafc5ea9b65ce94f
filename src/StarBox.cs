/*
 * Setters only store a render flag and emission rate; Update reapplies both to the attached
 * particle system each frame.
 */
using UnityEngine;

public class StarBox : MonoBehaviour {

	private ParticleSystem ps;
	private float _emissionRate = 100.0f;
	private bool _Render = true;

	void Start(){
		ps = GetComponent<ParticleSystem> ();
	}

	void Update(){
		ps.renderer.enabled = _Render;
		ps.emissionRate = _emissionRate;
	}

	public void setEmission(float rate){
		_emissionRate = rate;
	}
	public void setRender(bool opt){
		_Render = opt;
	}
}
