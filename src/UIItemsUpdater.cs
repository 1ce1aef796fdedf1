using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the menu's UI items: on the first run, and again each time the menu scene (6) loads.
/// </summary>
public class UIItemsUpdater : MonoBehaviour {
	// The ids that ChallengeListUI's own actions name (3000 opens its list).
	const int challengeListIDM = 3000;
	const int menuStripID = 1000;

	MainLoader mainLoader;
	public ChallengeListUI challengeList;

	public void Init (MainLoader m) {
		mainLoader = m;
	}

	public void FirstRunUpdate () {
		BuildMenu ();
		StartCoroutine (JoinChallengesPage (false));
	}

	void OnLevelWasLoaded (int level) {
		if (level == 6) {
			BuildMenu ();
			StartCoroutine (JoinChallengesPage (true));
			MIVEFEN.Rater.Example.RaterExample.instance.ShowRater ();
		}
	}

	/// <summary>
	/// The items are the content of the menu's challenges page, so they show and hide with it.
	/// Back from a level, the menu opens on that page.
	/// </summary>
	IEnumerator JoinChallengesPage (bool open) {
		GameObject menu;
		while ((menu = GameObject.Find ("Menu")) == null)
			yield return null;
		GameObject page = menu.transform.Find ("ChallengesPage").gameObject;
		UIItemsController.Instance.transform.parent = page.transform;
		if (open) {
			BasicButton.activePages [0] = GameObject.Find ("PlayMenu");
			BasicButton.Open (page, 0);
		}
	}

	/// <summary>
	/// The top strip "mainMenuBelka", then the challenge list below it. Time locks are brought up
	/// to date first, and each category's page starts closed: its play button opens it.
	/// </summary>
	void BuildMenu () {
		foreach (Level l in mainLoader.gameDataHolder.challengeLevels.Values)
			l.TimeLockCheck (false);
		UIItemsController.Instance.CreateUIItem (new UIItem (menuStripID, "mainMenuBelka", _enebledBack: true, _persent: "100%,24%",
			_backTexture: "UISystem/other/grey_gradient_small", _crop: ETextureStyle.tileX));

		GameObject go = new GameObject ("ChallengeList");
		go.transform.parent = UIItemsController.Instance.transform;
		challengeList = go.AddComponent<ChallengeListUI> ();
		challengeList.IDM = challengeListIDM;
		challengeList.createPanel = true;
		challengeList.Init (mainLoader);
		foreach (UIInfoCategory c in challengeList.categoryItems)
			UIItemsController.Instance.GetUIItem (c.GetButtonTargetID ()).GetTransform ().gameObject.SetActive (false);
	}
}
