/*
 * Runs the normal parking mode's level sequence in one scene. Every level root in leveller is
 * hidden, and only the one at MenuLevelEditor.i is shown, with the selected car placed at the
 * previous level's spot. Each frame it turns a direction arrow toward the level target or its
 * trailer and fades a black overlay toward fadex. restart and StartNextLevel fade out and then
 * move the car or switch the active level. They then reset the trailer, the timer and
 * ParkManager's parked flag and fade back in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LevelEditor : MonoBehaviour {
	public Transform[] leveller;
	public GameObject yonoku;
	public GameObject[] Car;
	public Transform trailer;
	public GameObject currentcar;
	public Transform radarok;
	public GameObject bitisekran;
	public Text katyardim;
	public GameObject katyr;
	int x;
	public static int a, lvc;
	bool v;
    public Vector2 origin, xy;
    public float angle;
	CarSpawner cs;
    Timerkr timer;
    ParkManager parkManager;
    GameObject ok;
	public bool looktrailer;
	public Transform maviok;
	public Transform currentlevel;
	public Image fadeobj;
	float fadex;
	float fadeobjalpha = 0;
	public static LevelEditor instance;
	pingpong maviokping;
	void Start () {
		instance = this;
		fadex = 0;
		fadeobjalpha = 0;
        parkManager = FindObjectOfType<ParkManager>();
		timer = FindObjectOfType<Timerkr>();
		if (Parkur.pb) {
			katyr.SetActive (false);
		} else {
			katyr.SetActive (true);
		}
		for (int i = 0; i < leveller.Length; i++) {
			leveller [i].gameObject.SetActive (false);
		}
		// The stored car index selects which car object this scene drives.
		currentcar = Car [PlayerPrefs.GetInt("cari")];
		if (!Parkur.pb) {
			a = MenuLevelEditor.i;
			x = MenuLevelEditor.i;
			leveller [a].gameObject.SetActive (true);
			currentlevel = leveller [a];
			lvc = a;
			findtrailer ();
			if (MenuLevelEditor.i > 0) {
				// From the second level on, the car starts 1 unit above the previous level root,
				// turned 90 degrees further in yaw.
				currentcar.transform.position = new Vector3 (leveller [a - 1].position.x, leveller [a - 1].position.y + 1, leveller [a - 1].position.z);
				currentcar.transform.eulerAngles = new Vector3 (0, leveller [a - 1].eulerAngles.y + 90, 0);
			}
			// The root's height picks the floor label: below 3 is floor 1, below 7 floor 2, below
			// 13 floor 3; a higher root keeps the old text. lan = 1 selects the "kat" strings.
			if (currentlevel.position.y < 3) {
				if (PlayerPrefs.GetInt ("lan") == 1) {
					katyardim.text = "kat 1";
				} else {
					katyardim.text = "floor 1";
				}
			} else if (currentlevel.position.y < 7) {
				if (PlayerPrefs.GetInt ("lan") == 1) {
					katyardim.text = "kat 2";
				} else {
					katyardim.text = "floor 2";
				}
			} else if (currentlevel.position.y < 13) {
				if (PlayerPrefs.GetInt ("lan") == 1) {
					katyardim.text = "kat 3";
				} else {
					katyardim.text = "floor 3";
				}
			}
		}
		if (Parkur.pb) {
			yonoku.gameObject.SetActive (false);
		} else {
			yonoku.gameObject.SetActive (true);
		}
		// An empty child at the car's origin serves as a probe: LookAt on it gives the target's
		// bearing relative to the car.
		ok = new GameObject ();
		ok = Instantiate (ok);
		ok.transform.SetParent (currentcar.transform);
		ok.transform.localPosition = new Vector3 (0, 0, 0);
		ok.transform.localRotation = Quaternion.Euler (0, 0, 0);
		ok.transform.SetAsFirstSibling ();
	}
	void Update () {
		if (!Parkur.pb) {
			if (fadeobj.gameObject.activeSelf) {
				if (fadex != fadeobjalpha) {
					// Moves the overlay alpha by 15 × deltaTime of the remaining gap each frame;
					// at 60 fps that is a quarter per frame, so a 0.4 s wait nearly completes the
					// fade.
					fadeobjalpha = Mathf.Lerp (fadeobjalpha, fadex, 15 * Time.deltaTime);
				}
				if (fadeobj.color.a != fadeobjalpha) {
					fadeobj.color = new Color (0, 0, 0, fadeobjalpha);
				}
			}
			if (yonoku != null) {
				ok.transform.LookAt (looktrailer ? trailer : leveller [x]);
                // Negating the probe's local yaw turns the screen arrow to match the target's
                // direction relative to the car.
                yonoku.transform.eulerAngles = new Vector3 (0, 0, -ok.transform.localEulerAngles.y);
				if (maviok == null) {
					// The marker is looked up lazily as the target level's child named "ok"; after
					// that it follows the trailer, or has its x and y reset to 0.
					maviok = leveller [x].Find ("ok");
					maviokping = maviok.GetComponent<pingpong> ();
				} else if (looktrailer) {
					maviokping.z = trailer.localPosition.z - 5;
					maviok.localPosition = new Vector3 (trailer.localPosition.x, trailer.localPosition.y, trailer.localPosition.z);
				} else {
					maviokping.z = -8;
					maviok.localPosition = new Vector3 (0, 0, maviok.localPosition.z);
				}
			}
		}
	}
    public void restart(){
		StartCoroutine (FadeRestart ());
	}
	IEnumerator FadeRestart () {
		fadeobj.gameObject.SetActive (true);
		fadex = 1;
		yield return new WaitForSeconds (0.4f);
		// onceki is the previous level index, clamped at 0 for the first level.
		int onceki = MenuLevelEditor.i < 1 ? 0 : MenuLevelEditor.i - 1;
	
		// onceki and z both clamp to 0, so levels 0 and 1 need their own cases below.
		int z = a < 1 ? 0 : a - 1;
		if (onceki == 0) {
			if (currentlevel == leveller [0]) {
				// Level 0 has no previous root, so the car returns to a fixed start point.
				currentcar.transform.position = new Vector3 (0, 0, 20);
				currentcar.transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			if (currentlevel == leveller [1]) {
				currentcar.transform.position = new Vector3 (leveller [onceki].position.x, leveller [onceki].position.y + 2, leveller [onceki].position.z);
				currentcar.transform.eulerAngles = new Vector3 (0, leveller[z].eulerAngles.y + 90, 0);
			}
		}
		if (onceki > 0) {
			// Later levels restart 2 units above the previous root, using its rotation offset by
			// -90 on x and +90 on y.
			currentcar.transform.eulerAngles = new Vector3 (leveller[z].eulerAngles.x - 90, leveller [z].eulerAngles.y+90, leveller [z].eulerAngles.z);
			currentcar.transform.position = new Vector3 (leveller [onceki].position.x, leveller [onceki].position.y + 2, leveller [onceki].position.z);
		}
		findtrailer ();
		if (trailer != null) {
			trailer.GetComponent<attachtrailer> ().resetme ();
		}
		// Flags Timerkr and ParkManager to clear the attempt; fadex = 0 then lets Update fade the
		// overlay back out.
		timer.reset = true;
		parkManager.parketti = false;

		fadex = 0;
	}
	void findtrailer(){
		// Caches the current level's child named "trailer"; looktrailer then makes the arrow and
		// marker aim at it instead of the level.
		if (leveller [MenuLevelEditor.i].Find ("trailer") != null) {
			trailer = leveller [MenuLevelEditor.i].Find ("trailer");
			looktrailer = true;
		} else {
			trailer = null;
			looktrailer = false;
		}
	}
	/// <summary>
	/// Unlike findtrailer it keeps an already cached trailer, so calling it before the index
	/// changes resets the trailer of the level being left.
	/// </summary>
	void resettrailer(){
		if (trailer == null) {
			if (leveller [MenuLevelEditor.i].Find ("trailer") != null) {
				trailer = leveller [MenuLevelEditor.i].Find ("trailer");
			}
		}
		if (trailer != null) {
			trailer.GetComponent<attachtrailer> ().resetme ();
		}
	}
	public void StartNextLevel () {
		StartCoroutine (NextLevel ());
	}
	IEnumerator NextLevel () {
		if (!Parkur.pb) {
			// Index 75 is the last level, so leveller needs at least 76 roots; at 75 the coroutine
			// does nothing.
			if (MenuLevelEditor.i < 75) {
				fadeobj.gameObject.SetActive (true);
				fadex = 1;
				yield return new WaitForSeconds (0.4f);
				for (int i = 0; i < leveller.Length; i++) {
					leveller [i].gameObject.SetActive (false);
				}
				bitisekran.SetActive (false);
				if (MenuLevelEditor.i < 75) {
					// Must run before MenuLevelEditor.i is incremented, so the finished level's
					// trailer is reset and not the next one's.
					resettrailer ();
				}
				a++;
				MenuLevelEditor.i++;
				x = MenuLevelEditor.i;
				leveller [MenuLevelEditor.i].gameObject.SetActive (true);
				currentlevel = leveller [MenuLevelEditor.i];
				findtrailer ();
				// Fetches the new level's marker at once instead of waiting for Update's lazy
				// lookup.
				maviok = leveller [x].Find ("ok");
				maviokping = maviok.GetComponent<pingpong> ();
				timer.reset = true;
                parkManager.parketti = false;
				Time.timeScale = 1;
				if (!Parkur.pb) {
					if (currentlevel.position.y < 3) {
						if (PlayerPrefs.GetInt ("lan") == 1) {
							katyardim.text = "kat 1";
						} else {
							katyardim.text = "floor 1";
						}
					} else if (currentlevel.position.y < 7) {
						if (PlayerPrefs.GetInt ("lan") == 1) {
							katyardim.text = "kat 2";
						} else {
							katyardim.text = "floor 2";
						}
					} else if (currentlevel.position.y < 13) {
						if (PlayerPrefs.GetInt ("lan") == 1) {
							katyardim.text = "kat 3";
						} else {
							katyardim.text = "floor 3";
						}
					}
				}
				fadex = 0;
				// The second 0.4 s wait lets the overlay fade back out before it is hidden.
				yield return new WaitForSeconds (0.4f);
				fadeobj.gameObject.SetActive (false);
			}
		}
	}
}
