/*
 * Runs a sequence of level objects. Start shows the level at MenuLevelEditor.i and places the
 * chosen car on that level's first child. NextLevel hides the level, advances, records the highest
 * index reached under the madmode key and places the car on the next level.
 */
using UnityEngine;

public class madmode : MonoBehaviour {
	public GameObject[] levels;
	public int current;
	public Transform[] car;
	public Transform currentcar;
	// Use this for initialization
	void Start () {
		currentcar = car [PlayerPrefs.GetInt ("cari")];
		current = MenuLevelEditor.i;
		levels [current].SetActive (true);
		currentcar.position = levels [current].transform.GetChild (0).position;
		currentcar.rotation = levels [current].transform.GetChild (0).rotation;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void NextLevel(){
		levels [current].SetActive (false);
		current++;
		if (current > PlayerPrefs.GetInt ("madmode")) {
			PlayerPrefs.SetInt ("madmode", current);
		}
		levels [current].SetActive (true);
		currentcar.position = levels [current].transform.GetChild (0).position;
		currentcar.rotation = levels [current].transform.GetChild (0).rotation;
	}
}
