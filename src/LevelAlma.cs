/*
 * Builds the level-select menu for the two parking modes from saved progress. Start fills missing
 * keys with defaults, loads per-level cup counts, finds each slot's cup image, sums the cup totals
 * and writes the counters. parkur and normal then redraw the same slot grid for the course and
 * normal modes. Each redraw first locks and blanks the slots, then unlocks and numbers every level
 * up to one past the last cleared one and shows its cup sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;

public class LevelAlma : MonoBehaviour {
	public Collider[] leveller;
	public Sprite[] sprites;
	public Sprite[] kuplar;
	int y;
	int kg;
	int kg1;
	public Image[] sp;
	public Image[] kupalar;
	public Text otos,otop,kso,ksp;
	public int[] kupasayisio;
	public int[] kupasayisip;
	public static int toplamkupasayi;
	public int toplamkupa, toplamkupao, toplamkupap;
	void Start () {
		// -1 means no level cleared, so the displayed count parkur1 + 1 starts at 0.
		if (!PlayerPrefs.HasKey ("parkur1")) {
			PlayerPrefs.SetInt ("parkur1", -1);
		}
		if (!PlayerPrefs.HasKey ("parkc")) {
			PlayerPrefs.SetInt ("parkc", -1);
		}
		// Cup arrays are read only once the matching timer key is positive; until then the
		// inspector-assigned arrays stay.
		if (PlayerPrefs.GetInt ("parktimer1") > 0) {
			kupasayisio = PlayerPrefsX.GetIntArray ("kupamenusy");
		}
		if (PlayerPrefs.GetInt ("parktimer2") > 0) {
			kupasayisip = PlayerPrefsX.GetIntArray ("kupamenusyp");
		}
		if (!PlayerPrefs.HasKey ("deac")) {
			PlayerPrefs.SetInt ("deac", 0);
		}
		Parkur.pb = false;
		for (int i = 0; i < sp.Length; i++) {
			// Each slot's first child holds its cup image and its second child its number text;
			// parkur and normal rely on this layout.
			kupalar [i] = sp [i].transform.GetChild (0).GetComponent<Image> ();
		}
		for (int i = 0; i < kupalar.Length; i++) {
			kupalar [i].color = new Color (kupalar [i].color.r, kupalar [i].color.g, kupalar [i].color.b, 0f);
		}
		if (Parkur.pb) {
			sp [0].sprite = sprites [1];
		} else {
			sp [0].sprite = sprites [3];
		}
		// Needs kupasayisio to have at least as many entries as sp; the course array may be
		// shorter and is guarded.
		for (int i = 0; i < sp.Length; i++) {
			toplamkupao += kupasayisio [i];
			if (i < kupasayisip.Length) {
				toplamkupap += kupasayisip [i];
			}
			sp [i].sprite = sprites [2];
		}
		toplamkupa = toplamkupao + toplamkupap;
		toplamkupasayi = toplamkupa;
		kso.text = toplamkupao.ToString ();
		ksp.text = toplamkupap.ToString ();
		otos.text = (PlayerPrefs.GetInt ("parkc") + 1).ToString ();
		otop.text = (PlayerPrefs.GetInt ("parkur1") + 1).ToString ();
	}
	public void parkur(){
		// Resets the slot container's scroll position to a fixed offset.
		sp [0].transform.parent.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -587.3466f);
		for (int i = 0; i < kupasayisio.Length; i++) {
			if (i < kupasayisip.Length) {
				sp [i].gameObject.SetActive (true);
			} else {
				// Slots past the course array stay in the grid but cannot be clicked and show no
				// number.
				sp [i].GetComponent<Button> ().interactable = false;
				sp [i].transform.GetChild (1).GetComponent<Text> ().text = "";
			}
		}
		for (int i = 0; i < kupasayisip.Length; i++) {
			sp [i].sprite = sprites [0];
			sp [i].transform.GetChild (1).GetComponent<Text> ().text = "";
			kupalar [i].color = new Color (kupalar [i].color.r, kupalar [i].color.g, kupalar [i].color.b, 0f);
		}
		for (int i = 0; i < kupasayisio.Length; i++) {
			kupalar [i].sprite = kuplar [0];
		}
		if (PlayerPrefs.GetInt ("parkur1") + 1 > 0) {
			// The loop runs through cleared + 1 so the next playable level unlocks too: with
			// parkur1 = 2, slots 0 to 3 get numbers 1 to 4. Each stored cup count indexes kuplar
			// directly, so it must be a valid kuplar index.
			for (int i = 0; i <= PlayerPrefs.GetInt ("parkur1") + 1; i++) {
				if (i < sp.Length) {
					sp [i].sprite = sprites [1];
					sp [i].transform.GetChild (1).GetComponent<Text> ().text = (i + 1).ToString ();
				}
				if (i < kupasayisip.Length) {
					kupalar [i].sprite = kuplar [kupasayisip [i]];
					kupalar [i].color = new Color (kupalar [i].color.r, kupalar [i].color.g, kupalar [i].color.b, 1f);
				}
			}
		} else {
			sp [0].sprite = sprites [1];
			sp [0].transform.GetChild (1).GetComponent<Text> ().text = "1";
		}
		// The first slot ends unlocked and labelled 1 whatever the saved progress.
		sp [0].sprite = sprites [1];
		sp [0].transform.GetChild (1).GetComponent<Text> ().text = "1";
	}
	public void normal(){
		// Clamping at 74 keeps the unlock loop below within indices 0 to 75.
		if (PlayerPrefs.GetInt ("parkc") > 74) {
			PlayerPrefs.SetInt ("parkc", 74);
		}
		sp [0].transform.parent.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -587.3466f);
		for (int i = 0; i < kupasayisio.Length; i++) {
			sp [i].gameObject.SetActive (true);
			sp [i].GetComponent<Button> ().interactable = true;
		}
		for (int i = 0; i < kupasayisio.Length; i++) {
			sp [i].sprite = sprites [0];
			sp [i].transform.GetChild (1).GetComponent<Text> ().text = "";
			kupalar [i].color = new Color (kupalar [i].color.r, kupalar [i].color.g, kupalar [i].color.b, 0f);
		}
		sp [0].sprite = sprites [3];
		if (PlayerPrefs.GetInt ("parkc") + 1 > 0) {
			for (int i = 0; i <= PlayerPrefs.GetInt ("parkc") + 1; i++) {
				if (i < sp.Length) {
					sp [i].sprite = sprites [3];
					sp [i].transform.GetChild (1).GetComponent<Text> ().text = (i + 1).ToString ();
				}
				if (i < kupasayisio.Length) {
					kupalar [i].sprite = kuplar [kupasayisio [i]];
					kupalar [i].color = new Color (kupalar [i].color.r, kupalar [i].color.g, kupalar [i].color.b, 1f);
				}
			}
		} else {
			sp [0].sprite = sprites [3];
			sp [0].transform.GetChild (1).GetComponent<Text> ().text = "1";
		}
		sp [0].sprite = sprites [3];
		sp [0].transform.GetChild (1).GetComponent<Text> ().text = "1";
	}
	void Update () {
	}
}
