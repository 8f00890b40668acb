/*
 * Ends the run when an object tagged Player hits this object: it plays the crash sound, starts the
 * canvas "bitis1" animation, disables the first next/restart button and shows a crash message.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverObjects : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "Player") {
			// The isdead guard ignores further hits until EventCallerOtopark.Restart clears it.
			if (!EventCallerOtopark.instance.isdead) {
				GameObject.FindGameObjectWithTag ("yanmasesi").GetComponent<AudioSource> ().Play ();
                GameObject.FindGameObjectWithTag ("canvas").GetComponent<Animator> ().SetTrigger ("bitis1");
                Timerkr.instance.nextrestart[0].GetComponent<Button>().interactable = false;
                Timerkr.instance.levcomptext.text = PlayerPrefs.GetInt("lan") == 1 ? "Hay aksi! Çarptin!" : "You crashed";
                EventCallerOtopark.instance.isdead = true;

			}
		}
	}
}
