using UnityEngine;

/// <summary>
/// Ends the level once the car stands on its spot: within 1 unit in x and z and slower than 0.1.
/// A run ended by a crash stays ended.
/// </summary>
public class ParkManager : MonoBehaviour {
	public static ParkManager instance;
	public Rigidbody car, temp;
	public bool parketti;
	public lerp[] lerpit;
	void Start () {
		instance = this;
	}
	void Update () {
		if (parketti || EventCallerOtopark.instance.isdead) {
			return;
		}
		Transform hedef;
		if (Parkur.pb) {
			hedef = Parkur.instance.parkurlar [MenuLevelEditor.i].GetChild (0);
		} else if (!LevelEditor.instance.looktrailer) {
			// A trailer level counts only once the trailer is hitched.
			hedef = LevelEditor.instance.currentlevel;
		} else {
			return;
		}
		Vector3 fark = car.transform.position - hedef.position;
		if (Mathf.Abs (fark.x) < 1 && Mathf.Abs (fark.z) < 1 && car.velocity.magnitude < 0.1f) {
			parketti = true;
			lerpit [0].SetAlpha (0f);
			Timerkr.instance.bitti ();
		}
	}
}
