using UnityEngine;

public class followme : MonoBehaviour {
	public Transform follower;
	public Vector3 pos;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Copies this object's position plus a fixed offset every frame; rotation is not followed.
		follower.position = new Vector3 (transform.position.x + pos.x,
			transform.position.y + pos.y, transform.position.z + pos.z);
	}
}
