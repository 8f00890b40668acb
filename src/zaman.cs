using UnityEngine;

/// <summary>
/// Play-time counter: one copy lives across scenes and adds the frame time to "saniye", carrying
/// whole minutes into "dakika" and hours into "saat".
/// </summary>
public class zaman : MonoBehaviour {
	static zaman kopya;
	void Start () {
		if (kopya != null) {
			Destroy (gameObject);
			return;
		}
		kopya = this;
		DontDestroyOnLoad (gameObject);
	}
	void Update () {
		float saniye = PlayerPrefs.GetFloat ("saniye") + Time.deltaTime;
		int dakika = PlayerPrefs.GetInt ("dakika");
		int saat = PlayerPrefs.GetInt ("saat");
		if (saniye >= 60) {
			saniye -= 60;
			dakika++;
		}
		if (dakika >= 60) {
			dakika -= 60;
			saat++;
		}
		PlayerPrefs.SetFloat ("saniye", saniye);
		PlayerPrefs.SetInt ("dakika", dakika);
		PlayerPrefs.SetInt ("saat", saat);
	}
}
