/*
 * Shows the shots count on the last awakened instance's TextMesh; updates are ignored when none
 * exists.
 */
using UnityEngine;

public class ShotsHelper : MonoBehaviour {

	static ShotsHelper _instance;
	public TextMesh numText;

	void Awake () {

		_instance = this;

	}

	public static void UpdateShotsLeft (int shots) {

		if (_instance == null)
			return;

		_instance.numText.text = "Shots: " + shots;

	}

}
