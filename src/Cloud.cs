/*
 * Moves one cloud to the right each frame, wraps it back to the left edge, and applies an emission
 * tint that other code can set through setCloudColor.
 */
using UnityEngine;
using System;

public class Cloud : MonoBehaviour
{
		public Transform _cloud;
		private HomeSwitch hs;
		private int _cloudPerc;
		private Color _cloudColor = new Color32(0,0,0,0);
		private float _moveSpeed = 0.01f;
		
		// Use this for initialization
		void Start () {
				renderer.material.shader = Shader.Find("Mobile/Particles/VertexLit Blended");
				hs = FindObjectOfType(typeof(HomeSwitch)) as HomeSwitch;
		}

		void Update () {
				_cloudPerc = hs.getCloudsPerc();
				renderer.material.SetColor("_EmisColor", _cloudColor);
				moveClouds();
		}

		public void setCloudColor(Color32 cloudColor) {
				_cloudColor = cloudColor;
		}

		void moveClouds(){
				Vector3 pos = _cloud.transform.position;
				// Past x=35 the cloud jumps to -35 at a random height; at 69% cover or more the
				// height is drawn from 5–8 instead of 2–8.
				if (pos.x >= 35) {
						pos.x = -35;
						if ( _cloudPerc >= 69) {
								pos.y = UnityEngine.Random.Range(5.0f, 8.0f);
						} else {
								pos.y = UnityEngine.Random.Range(2.0f, 8.0f);
						}
				}
				else {pos.x = pos.x + _moveSpeed;}
				_cloud.transform.position = pos;
				_cloud.transform.Rotate(Vector3.left, Time.deltaTime + UnityEngine.Random.Range(0.002f, 0.006f));
		}
}
