using UnityEngine;

/// <summary>
/// Gameplay input switch and, inside a level, the taps on UI buttons and Escape.
/// </summary>
public class GamePlayController : MonoBehaviour {
	public static bool inputEnabled;

	MainLoader mainLoader;

	public void Init (MainLoader m) {
		mainLoader = m;
	}
}
