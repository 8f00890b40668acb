using UnityEngine;

/// <summary>
/// Bounces its object's local z between z and z + 1.
/// </summary>
public class pingpong : MonoBehaviour {
	public float z;
	void Update () {
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, z + Mathf.PingPong (Time.time, 1));
	}
}
