/*
 * Handles the parking scenes' UI events. Start registers a static instance, sets course mode from
 * the active scene name and resets the time scale. Buttons and animation events call the other
 * methods to pause, restart, switch mode or load a scene. Restart clears isdead, which crash
 * handlers set, and sends normal mode to LevelEditor and ParkManager and course mode to Parkur.
 */
#pragma warning disable 0618

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Advertisements;

public class EventCallerOtopark : MonoBehaviour {
	public GameObject bg;
	public Animator ani;
	public Transform loadingscreen;
	public Image loadingbaseimage;
	public Sprite[] loadingimages;
	public Text loadyuzde;
	public Slider loadbar;
	public Transform[] loadingscreenhints;
	public int loadint;
	public GameObject LookBackButton;
	public GameObject sagsolbut;
	bool u;
	ParkManager p;
	public static EventCallerOtopark instance;
	public bool isdead;
	void Start () {
		// Only the first instance registers; later ones leave the static reference as it is.
		if (instance == null) {
			instance = this;
		}
		if (SceneManager.GetActiveScene().name == "OtoparkParkur") {
			Parkur.pb = true;
		}
		// A stored sensor value of 2 shows the left/right button object; any other value,
		// including the 0 of a missing key, hides it.
		if (PlayerPrefs.GetInt ("sensor") == 2) {
			sagsolbut.SetActive (true);
		} else {
			sagsolbut.SetActive (false);
		}
		Time.timeScale = 1;
	}
	public void SetTimeScale(int i){
		Time.timeScale = i;
	}
	public void LoadScene(string name){
		CarSpawner.currcar.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		LoadingScreen ();
		StartCoroutine (loader(name));	
	}
	public void Blackbg(){
		bg.SetActive (true);
	}
	public void Blackbr(){
		bg.SetActive (false);
	}
	IEnumerator loader(string name){
		AsyncOperation _async = SceneManager.LoadSceneAsync (name);
		while (!_async.isDone) {
			// Progress is shown with 10 added, so a progress of 0.5 gives "%60" and a bar value of
			// 0.6.
			loadyuzde.text = "%" + (Mathf.Round (_async.progress * 100) + 10);
			loadbar.value = (Mathf.Round (_async.progress * 100) + 10)/100;
			yield return null;
		}
	}
	public void Restart(){
		isdead = false;
		Time.timeScale = 1;
		if (!Parkur.pb) {
			CarSpawner.currcar.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			// Keeps only the yaw so a tipped car stands upright before LevelEditor fades and
			// repositions it.
			CarSpawner.currcar.transform.eulerAngles = new Vector3 (0, CarSpawner.currcar.transform.eulerAngles.y, 0);
			LevelEditor.instance.restart ();
			if (FindObjectOfType<ParkManager>() != null){
				ParkManager.instance.lerpit [0].SetAlpha (1f);
			}
			return;
		}
		Parkur.instance.Restart ();
	}
	public void NextLevel(){
		ani.SetTrigger ("bitis2");
	}
	public void Level(){
		Time.timeScale = 1;
	}
	public void ModDegistirme(){
		Parkur.pb = !Parkur.pb;
		if (Parkur.pb) {
			// Stored values start at -1 for no level cleared, so adding 1 gives the next level
			// index; a stored 4 gives index 5.
			MenuLevelEditor.i = PlayerPrefs.GetInt ("parkur1") + 1;
			SceneManager.LoadScene ("OtoparkParkur");
		} else {
			MenuLevelEditor.i = PlayerPrefs.GetInt ("parkc") + 1;
			SceneManager.LoadScene ("OtoparkNormal");
		}
	}
	public void LoadingScreen(){
		loadingscreen.gameObject.SetActive (true);
		loadingscreenhints [0].gameObject.SetActive (false);
		loadingscreenhints [1].gameObject.SetActive (false);
		loadingscreenhints [2].gameObject.SetActive (false);
		// The integer overload excludes its upper bound, so this picks hint 0 or 1, and the sprite
		// index below is always 0.
		loadint = Random.Range (0, 2);
		loadingscreenhints [loadint].gameObject.SetActive (true);
		loadingbaseimage.sprite = loadingimages [Random.Range(0,1)];
	}
}
