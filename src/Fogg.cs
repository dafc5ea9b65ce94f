using UnityEngine;

/// <summary>
/// Keeps the fog material's emission colour set each frame to whatever setFogColor last supplied.
/// </summary>
public class Fogg : MonoBehaviour
{
		private Color _fogColor = new Color32(219,219,219,255);
		
		// Use this for initialization
		void Start () {
				renderer.material.shader = Shader.Find("Mobile/Particles/VertexLit Blended");
		}
		
		// Update is called once per frame
		void Update () {
				renderer.material.SetColor("_EmisColor", _fogColor);
		}

		public void setFogColor(Color32 fogColor) {
				_fogColor = fogColor;
		}	
}
