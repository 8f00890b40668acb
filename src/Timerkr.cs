using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time while the car is not parked, and scores the level when it is done.
/// </summary>
public class Timerkr : MonoBehaviour {
	public static Timerkr instance;
	public GameObject[] nextrestart;
	public Text levcomptext;
	public bool reset;
	public float sure;
	void Start () {
		instance = this;
	}
	void Update () {
		if (reset) {
			sure = 0;
			reset = false;
		}
		if (!ParkManager.instance.parketti) {
			sure += Time.deltaTime;
		}
	}
	/// <summary>
	/// Level done: 3 cups within 30 seconds, 2 within 60, else 1; the best cups, the highest
	/// finished level and 10 coins a cup are saved, then the end screen is shown.
	/// </summary>
	public void bitti () {
		int kupa = sure <= 30 ? 3 : (sure <= 60 ? 2 : 1);
		string dizi = Parkur.pb ? "kupamenusyp" : "kupamenusy";
		int[] kupalar = PlayerPrefsX.GetIntArray (dizi);
		if (kupalar.Length == 0) {
			kupalar = new int[Parkur.pb ? Parkur.instance.parkurlar.Length : 75];
		}
		if (kupa > kupalar [MenuLevelEditor.i]) {
			kupalar [MenuLevelEditor.i] = kupa;
		}
		PlayerPrefsX.SetIntArray (dizi, kupalar);
		string ilerleme = Parkur.pb ? "parkur1" : "parkc";
		if (MenuLevelEditor.i > PlayerPrefs.GetInt (ilerleme)) {
			PlayerPrefs.SetInt (ilerleme, MenuLevelEditor.i);
		}
		string sayac = Parkur.pb ? "parktimer2" : "parktimer1";
		PlayerPrefs.SetInt (sayac, PlayerPrefs.GetInt (sayac) + 1);
		PlayerPrefs.SetInt ("para", PlayerPrefs.GetInt ("para") + kupa * 10);
		GameObject.FindGameObjectWithTag ("paratext").GetComponent<Text> ().text = (kupa * 10).ToString ();
		PlayerPrefs.SetInt ("reklam", PlayerPrefs.GetInt ("reklam") + 1);
		ReklamInterstitial.instance.IsShowTime ();
		nextrestart [0].GetComponent<Button> ().interactable = true;
		levcomptext.text = PlayerPrefs.GetInt ("lan") == 1 ? "Bölüm tamamlandı" : "Level complete";
		GameObject.FindGameObjectWithTag ("canvas").GetComponent<Animator> ().SetTrigger ("bitis1");
	}
}
