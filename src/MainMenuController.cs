/*
 * Routes menu input. A press released without moving past a dead zone is a click on buttons. A
 * drag beyond the dead zone becomes a swipe sent to swipeable objects. Escape closes the rater,
 * then a popup, then the current page, in that order of priority. Start wires the first active
 * page, initialises the shop and refreshes the player info displays.
 */
using UnityEngine;
using System.Collections;
using MIVEFEN.Rater.Example;
using System.Collections.Generic;

public class MainMenuController : MonoBehaviour {
	const int swipeSpeed = 1;
	[HideInInspector]	public static bool canShowBanner = false;
	public static MainMenuController instance;

	public Camera UICamera;

    public MIVEFEN.Other.Info.PrivacyPolicy privacyPolicy;
    private bool privacyPolicyClosed;

	Vector3 swipeStart;
	Vector3 swipeEnd;
	bool swipeStarted;

    /// <summary>
    /// The dead zone is one twentieth of the screen width by integer division, e.g. 54 pixels on a
    /// 1080-wide screen. Being static, it is computed once, when the class is first used.
    /// </summary>
    static int swipeDeadZone = Screen.width/20;
	public static bool inputEnabled = true;
    public static bool escapeEnabled = true;
	static bool activePagesSetUp = false;

	/// <summary>
	/// Waiting to the end of the frame gives other objects' Start a chance to run, so
	/// ShopUIController.instance is set before Init is called.
	/// </summary>
	IEnumerator Start () {
		instance = this;
		UICamera =	GameObject.FindWithTag ("UICamera").GetComponent<Camera>();
		yield return new WaitForEndOfFrame();

		// activePagesSetUp is static, so this runs once per app run even when the scene is loaded
		// again.
		if (!activePagesSetUp) {	// only first time
			BasicButton.activePages[0] = GameObject.Find ("PlayMenu");
			activePagesSetUp = true;
		}

		ShopUIController.instance.Init();

		yield return new WaitForEndOfFrame();

		PlayerInfoController.UpdateAll ();
	}

	void Update () {

		// Menu input is handled only in scenes 0 and 6.
		if (Application.loadedLevel != 6 && Application.loadedLevel != 0)
			return;

		if (inputEnabled) {
			if (Input.GetMouseButtonDown (0)) {
				swipeStart = Input.mousePosition;
			}
			
			if (Input.GetMouseButtonUp (0)) {
				swipeEnd = Input.mousePosition;
				// A release with no swipe is a click: every AbstractButton on layer 14 within 50
				// units under the pointer gets OnClick.
				if (!swipeStarted) {
					RaycastHit[] hits = Physics.RaycastAll (UICamera.ScreenPointToRay (swipeEnd), 50, 1 << 14);
					for (int i = 0; i < hits.Length; i++) {
						IClickable clickableObj = hits [i].collider.GetComponent<AbstractButton> ();
						if (clickableObj != null) {
							clickableObj.OnClick ();
						}
					}
				}     
				
				swipeStarted = false;
			}
			
			if (Input.GetMouseButton (0)) {
				// The first frame past the dead zone only marks the swipe. Later frames send each
				// ISwipeable on layer 14 the drag offset from the press point, scaled by
				// swipeSpeed.
				if (!swipeStarted && Vector3.Distance (swipeStart, Input.mousePosition) > swipeDeadZone)
					swipeStarted = true;
				else if (swipeStarted) {
					RaycastHit[] hits = Physics.RaycastAll (UICamera.ScreenPointToRay (Input.mousePosition), 10, 1 << 14);
					for (int i = 0; i < hits.Length; i++) {
						MonoBehaviour mono = hits [i].collider.GetComponent<MonoBehaviour> ();
						if (mono is ISwipeable)
							(mono as ISwipeable).OnSwipe ((Input.mousePosition - swipeStart) * swipeSpeed);
					}
				}     
			}
	}
	else {
		RaycastHit hit;
		// With menu input off, only the rater window takes clicks, passed on by the name of the
		// object hit.
		if (RaterExample.isRaterShown) {
			if (Input.GetMouseButtonDown (0)) {
				if (Physics.Raycast (UICamera.ScreenPointToRay (Input.mousePosition), out hit, 64 * 1024)) {
					RaterExample.instance.RWin (hit.transform.name);
				}
			}
		}
	}
	if (Input.GetKeyDown(KeyCode.Escape) && escapeEnabled ) {
		if(RaterExample.isRaterShown)
			RaterExample.instance.RWin ("ButtonLater");
		else if (PopupHelper.PopupIsActive ()) {
			PopupHelper.ClosePopup();
		}
		else
			BackButton.Back ();
	}

	}

}
