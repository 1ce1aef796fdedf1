using UnityEngine;

/// <summary>
/// Gameplay input switch and, inside a level, the taps on UI buttons and Escape.
/// </summary>
public class GamePlayController : MonoBehaviour {
	public static bool inputEnabled;

	MainLoader mainLoader;

	Vector3 tapStart;

	public void Init (MainLoader m) {
		mainLoader = m;
	}

	void Update () {
		// Only the level scene; the menu's own controller takes input in scenes 0 and 6.
		if (Application.loadedLevel != 1)
			return;

		if (inputEnabled) {
			if (Input.GetMouseButtonDown (0))
				tapStart = Input.mousePosition;
			// A release far from its press ends a shot's swipe, not a tap. The ray reaches the end
			// popups, 220 deep.
			if (Input.GetMouseButtonUp (0) && Vector3.Distance (tapStart, Input.mousePosition) <= Screen.width / 20) {
				RaycastHit[] hits = Physics.RaycastAll (UIItemsController.Instance.uiCamera.ScreenPointToRay (Input.mousePosition), 1000, 1 << 14);
				for (int i = 0; i < hits.Length; i++) {
					IClickable clickableObj = hits [i].collider.GetComponent<AbstractButton> ();
					if (clickableObj != null)
						clickableObj.OnClick ();
				}
			}
		}
		// Escape pauses, and closes the pause popup again.
		if (Input.GetKeyDown (KeyCode.Escape))
			PopupHelper.PauseMenu ();
	}
}
