using UnityEngine;

/// <summary>
/// Course mode: each course's child 0 is its parking spot and its last child the car's start pose.
/// </summary>
public class Parkur : MonoBehaviour {
	public static bool pb;
	public static Parkur instance;
	public Transform[] parkurlar;
	void Start () {
		instance = this;
		for (int i = 0; i < parkurlar.Length; i++) {
			parkurlar [i].gameObject.SetActive (i == MenuLevelEditor.i);
		}
	}
	/// <summary>
	/// Puts the car back on the start pose, stopped, and resets the keys, their gates and the timer.
	/// </summary>
	public void Restart () {
		Transform bas = parkurlar [MenuLevelEditor.i].GetChild (parkurlar [MenuLevelEditor.i].childCount - 1);
		CarSpawner.currcar.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		CarSpawner.currcar.transform.position = bas.position;
		CarSpawner.currcar.transform.rotation = bas.rotation;
		Anahtarparkur[] anahtarlar = FindObjectsOfType<Anahtarparkur> ();
		for (int i = 0; i < anahtarlar.Length; i++) {
			anahtarlar [i].ResetThs ();
		}
		Timerkr.instance.reset = true;
		ParkManager.instance.parketti = false;
		ParkManager.instance.lerpit [0].SetAlpha (1f);
	}
}
