using UnityEngine;

/// <summary>
/// The level chosen in the menu (0-based); the game scenes open it.
/// </summary>
public class MenuLevelEditor : MonoBehaviour {
	public static int i;
	public void SetLevel (int a) {
		i = a;
	}
}
