using UnityEngine;

/// <summary>
/// Gameplay input switch and, inside a level, the taps on UI buttons and Escape.
/// </summary>
public class GamePlayController : MonoBehaviour {
	public static bool inputEnabled;
	public static GamePlayController instance;

	MainLoader mainLoader;

	public void Init (MainLoader m) {
		instance = this;
		mainLoader = m;
	}
}
