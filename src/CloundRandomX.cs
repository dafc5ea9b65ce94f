using UnityEngine;

/// <summary>
/// Jitters a cloud's x slightly when it sits exactly at -25, and keeps it slowly turning.
/// </summary>
public class CloundRandomX : MonoBehaviour
{
		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
				Vector3 pos = transform.position;
				// An exact float comparison, so it matches only a position of exactly -25. Range
				// receives its bounds in reverse order.
				if (pos.x == -25) {
						pos.x = UnityEngine.Random.Range(-24.5f, -25.51f);
						transform.position = pos;
				}
				transform.Rotate(Vector3.left, Time.deltaTime + 0.002f );
		}
}
