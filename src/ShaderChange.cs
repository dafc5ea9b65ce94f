/*
 * Each frame finds the TimeControl and swaps this renderer's shader by its day flag, looked up by
 * name with Shader.Find: alpha blended by day, vertex-lit blended at night.
 */
using UnityEngine;

public class ShaderChange : MonoBehaviour {
	
	public Shader DayShader;
	public Shader NightShader;
	
	public TimeControl tc;
	private bool _daynightcheck;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// This lookup overwrites the public tc field each frame, so a value set in the inspector
		// is replaced.
		tc = FindObjectOfType(typeof(TimeControl)) as TimeControl;
		_daynightcheck = tc.get_daynightcheck();
		
		if (_daynightcheck) {
			
			renderer.material.shader = Shader.Find("Mobile/Particles/Alpha Blended");
		}else {
			renderer.material.shader = Shader.Find("Mobile/Particles/VertexLit Blended");
		}
		
		
	}
}
