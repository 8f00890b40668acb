using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the text of the saved language ("lan": 0 English, 1 Turkish) on its Text.
/// </summary>
public class advancedlocalization : MonoBehaviour {
	public string[] yazilar;
	void Start () {
		change ();
	}
	public void change () {
		GetComponent<Text> ().text = yazilar [PlayerPrefs.GetInt ("lan")];
	}
}
