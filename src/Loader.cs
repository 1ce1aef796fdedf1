using System.Collections;
using UnityEngine;

/// <summary>
/// The loading screen of scene 0: shown while the game starts, each start-up step adds a dot to
/// its text, and menu input waits until loading has finished.
/// </summary>
public class Loader : MonoBehaviour {
	public static Loader instance;

	public GameObject screen;
	public TextMesh loadingText;
	int steps;

	void Awake () {
		instance = this;
	}

	public void ShowLoader () {
		steps = 0;
		loadingText.text = "Loading";
		screen.SetActive (true);
		MainMenuController.inputEnabled = false;
	}

	/// <summary>
	/// A fade takes half a second unless the loader must go at once.
	/// </summary>
	public void HideLoader (bool fade, bool immediate, bool enableInput) {
		if (enableInput)
			MainMenuController.inputEnabled = true;
		if (fade && !immediate)
			StartCoroutine (FadeOut ());
		else
			screen.SetActive (false);
	}

	IEnumerator FadeOut () {
		yield return new WaitForSeconds (0.5f);
		screen.SetActive (false);
	}

	public void UpdateLoadingText () {
		steps++;
		loadingText.text = "Loading " + new string ('.', steps);
	}

	public void LoadingFinished () {
		HideLoader (true, false, true);
	}
}
