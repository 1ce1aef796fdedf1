/*
 * Boots the game: one persistent loader builds its controller, data holder and UI updater objects
 * as children, initializes them in a fixed order, loads game data and an extra scene, and then
 * holds the loading screen until an entry interstitial attempt ends. Start runs as a chain of
 * coroutines, each awaited before the next begins. WaitForAd and TapWait share the
 * intertitialLoaded flag. WaitForAd also waits on privacyPolicyClosed, which the privacy policy's
 * static onClosed event sets. On the first launch without a marker key, per-level trophy counts in
 * PlayerPrefs are rebuilt from a stored global score.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;


using MIVEFEN.Other.Info;
using MIVEFEN.MoPubLib;
using MIVEFEN.Rater.Example;

using UnityEngine;
using Debug = UnityEngine.Debug;

public class MainLoader : MonoBehaviour
{
	/// <summary>
	/// Singleton slot: the first loader to wake claims it, and any later copy destroys itself in
	/// Awake.
	/// </summary>
	static MainLoader _instance;

	//controllers
	public XMLController xmlController;
	public PlayerPrefsController playerPrefsController;
	public GamePlayController gamePlayController;

	//holders
	public GameDataHolder gameDataHolder;
	public PlayerDataHolder playerDataHolder;

	//updaters
	public UIItemsUpdater uiUpdater;

	//gameobjects
	public GameObject inGameUI;

	/// <summary>
	/// Time.time when startup finished; WaitForAd counts whole seconds from it to refresh the
	/// loading text.
	/// </summary>
	public float loadedTime = 0;
	/// <summary>
	/// Set by WaitForAd when the ad attempt ends, whether the ad showed or timed out; TapWait polls
	/// it every frame.
	/// </summary>
	private bool intertitialLoaded;
	private float adTimeout = 5;
	public PrivacyPolicy privacyPolicy;
	/// <summary>
	/// Stays false until the policy closes. Start sets it to true when no policy object is
	/// assigned.
	/// </summary>
	private bool privacyPolicyClosed = false;

	/// <summary>
	/// Both properties return the same singleton.
	/// </summary>
	public static MainLoader instance {
		get { 
			return _instance; 
		}
	}

	public static MainLoader Instance {
		get { 
			return _instance; 
		}
	}

	void Awake ()
	{
		// A second loader is removed at once and only adjusts the loader screen, so the first one
		// stays in charge.
		if (_instance) {
			GameObject.DestroyImmediate (transform.gameObject);
			Loader.instance.HideLoader (false, true, false);
		} else {
			// Keeping this object across scene loads also keeps the child controller objects that
			// Start parents under it.
			GameObject.DontDestroyOnLoad (transform.gameObject);
			_instance = this;
			Loader.instance.ShowLoader ();
		}

		GameServices.Init ();

		StoreManager.Init ();

		RatingManager.Init ();

		AdManager.Instance.Init ();

		ScreenHelper.SetupOrientation();

		// Stops the device screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Each yield return StartCoroutine waits for that step to finish. Controllers therefore exist
	/// before data holders, both are initialized before LoadAllData, and the UI updater is built
	/// only after data is loaded.
	/// </summary>
	IEnumerator Start ()
	{
		AnalGooglePlug.Init ();
		AnalGooglePlug.RegisterPlay ();

		SoundControler.Instance.Init (this);
		StartCoroutine (SoundControler.Instance.PlayerTwoSoundsLooped ("msc_menu1", "msc_menu2", 0.75f, 0.75f));

		yield return StartCoroutine (LoadControllers ());
		yield return StartCoroutine (LoadDataHolders ());
		yield return StartCoroutine (InitControllers ());
		yield return StartCoroutine (InitDataHolders ());

		Loader.instance.UpdateLoadingText ();

		yield return StartCoroutine (gameDataHolder.LoadAllData ());

		Loader.instance.UpdateLoadingText ();

		yield return StartCoroutine (LoadUpdaters ());

		Loader.instance.UpdateLoadingText ();

		// With no policy object, nothing would raise onClosed, so the flag is set directly to keep
		// WaitForAd from waiting forever.
		if (privacyPolicy) {
			PrivacyPolicy.onClosed += PrivacyPolicyClosed;
		} else {
			privacyPolicyClosed = true;
		}

		uiUpdater.FirstRunUpdate ();

        // Loads scene build index 6 on top of the current scene and waits until loading finishes.
        yield return Application.LoadLevelAdditiveAsync(6);

		Loader.instance.UpdateLoadingText ();

		// The trophy repair runs only on a launch where this key is missing, and the key is
		// written straight after.
		if (PlayerPrefs.HasKey ("FirstLaunchAfterUpdate") == false) {
			checkCups ();
			PlayerPrefs.SetInt ("FirstLaunchAfterUpdate", 1);
		}

		// Reloads each challenge level's lock state and trophy count after checkCups may have
		// rewritten them. A level counts as locked by points when its Locked key is 0 or missing.
		for (int i = 0; i < GameDataHolder.instance.challengeLevels.Count; i++)
		{
			GameDataHolder.instance.challengeLevels [i].isLockedByPoints = PlayerPrefs.GetInt("Locked" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, 0) == 0;
			GameDataHolder.instance.challengeLevels [i].scoreTrophies = PlayerPrefs.GetInt ("LevelTrophies" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, 0);
		}

		// Starts the ad wait and the loading-screen finish side by side; TapWait ends only after
		// WaitForAd sets intertitialLoaded.
		loadedTime = Time.time;
		StartCoroutine (WaitForAd ());
		StartCoroutine (TapWait ());

		gameDataHolder.currentLevelTypePlaying = ELevelType.mainMenu;

		GamePlayController.inputEnabled = true;

		SessionInfo.Session++;
	}

	/// <summary>
	/// Sums per-level trophies and compares the total with globalScore. If the total is lower, the
	/// gap goes to levels that have no trophies: 3 each while at least 3 remain, then the remainder
	/// to one level. Example: globalScore 8 with all levels at 0 gives 3, 3, then 2, and the loop
	/// stops. Only PlayerPrefs is written here; the loop in Start afterwards copies the new counts
	/// into the level objects.
	/// </summary>
	private void checkCups()
	{
		int cupScore = PlayerPrefs.GetInt("globalScore");
		int currScore = 0;
		for (int i = 0; i < GameDataHolder.instance.challengeLevels.Count; i++)
		{
			GameDataHolder.instance.challengeLevels [i].isLockedByPoints = PlayerPrefs.GetInt("Locked" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, 0) == 0;
			GameDataHolder.instance.challengeLevels [i].scoreTrophies = PlayerPrefs.GetInt ("LevelTrophies" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, 0);
			currScore += PlayerPrefs.GetInt ("LevelTrophies" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, 0);
		}
		if (currScore < cupScore) {
			int diff = cupScore - currScore;
			for (int i = 0; i < GameDataHolder.instance.challengeLevels.Count; i++) {
				// GetInt without a default returns 0 for a missing key, so levels never scored
				// count as empty.
				if (PlayerPrefs.GetInt ("LevelTrophies" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID) == 0 & diff > 0) {
					if ((diff / 3) > 0) {
						PlayerPrefs.SetInt ("LevelTrophies" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, 3);
						diff = diff - 3;
					} else {
						PlayerPrefs.SetInt ("LevelTrophies" + GameDataHolder.instance.challengeLevels [i].levelType + GameDataHolder.instance.challengeLevels [i].ID, diff);
						diff = 0;
						PlayerPrefs.SetInt ("FirstLaunchAfterUpdate", 2);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Ends the loading screen only once the interstitial attempt is over.
	/// </summary>
	IEnumerator TapWait()
	{
		while (!intertitialLoaded) {
			yield return null;
		}
		Loader.instance.LoadingFinished ();
	}

	IEnumerator WaitForAd()
	{
		float cnt = 1;
		AdManager.ResetGameCounter();

		while (!privacyPolicyClosed) {
			yield return null;
		}

		// The 6-second window starts only after the privacy policy closes, so time spent on the
		// policy does not use up the ad timeout.
		DateTime adDeadline = DateTime.Now.AddSeconds (6);
		while (!AdManager.TryShowEntryInterstitial ()) {

			// Refreshes the loading text once per whole second since loadedTime. If the privacy
			// wait took several seconds, cnt catches up by one step per frame, so the text
			// refreshes on several frames in a row.
			if (Time.time > MainLoader.Instance.loadedTime + cnt) {
				Loader.instance.UpdateLoadingText ();
				cnt++;
			}
			if (DateTime.Now > adDeadline) {
				break;
			}
			yield return null;
		}
		// Set whether the ad showed or the deadline passed; this releases TapWait.
		intertitialLoaded = true;
	}

	/// <summary>
	/// Polls the connection status every frame while it is Wait, gives up on Fail, and otherwise
	/// runs the balance helper to completion.
	/// </summary>
	IEnumerator TapjoyGetBalance()
	{
		TapjoyWrapper.TapjoyStatus status;
		while ((status = TapjoyWrapper.instance.GetConnectionStatus ()) == TapjoyWrapper.TapjoyStatus.Wait) {
			yield return null;
		}
		if (status == TapjoyWrapper.TapjoyStatus.Fail) {
			yield break;
		}
		yield return StartCoroutine (TapjoyWrapper.instance.TapjoyBalanceHelper ());
	}

	IEnumerator LoadControllers ()
	{

		// Each controller gets its own child object, so it lives and dies with this persistent
		// loader.
		GameObject tmp1 = new GameObject ("XmlController");
		xmlController = tmp1.AddComponent<XMLController> ();
		tmp1.transform.parent = transform;


		GameObject tmp2 = new GameObject ("PlayerPrefsController");
		playerPrefsController = tmp2.AddComponent<PlayerPrefsController> ();
		tmp2.transform.parent = transform;

		GameObject tmp3 = new GameObject ("GamePlayController");
		gamePlayController = tmp3.AddComponent<GamePlayController> ();
		tmp3.transform.parent = transform;

		yield return null;
	}

	IEnumerator LoadDataHolders ()
	{
		GameObject tmp2 = new GameObject ("GameDataHolder");
		gameDataHolder = tmp2.AddComponent<GameDataHolder> ();
		tmp2.transform.parent = transform;

		GameObject tmp1 = new GameObject ("PlayerDataHolder");
		playerDataHolder = tmp1.AddComponent<PlayerDataHolder> ();
		tmp1.transform.parent = transform;

		yield return null;
	}

	/// <summary>
	/// Controllers receive this loader as context before the data holders are initialized; Start
	/// relies on that order.
	/// </summary>
	IEnumerator InitControllers ()
	{

		xmlController.Init (this);
		gamePlayController.Init (this);
	
		yield return null;

	
	}

	IEnumerator InitDataHolders ()
	{

		gameDataHolder.Init (this);
		playerDataHolder.Init (this);

		yield return null;

	}

	IEnumerator LoadUpdaters ()
	{
		GameObject tmp = new GameObject ("ItemsUpdater");
		uiUpdater = tmp.AddComponent<UIItemsUpdater> ();
		tmp.transform.parent = transform;
		uiUpdater.Init (this);

		yield return null;
	}

	/// <summary>
	/// Any close ends the wait, whether or not the policy was accepted.
	/// </summary>
	private void PrivacyPolicyClosed(bool accepted)
	{
		privacyPolicyClosed = true;
	}
	private void OnDestroy()
	{
		// Detaches from the static event so it stops calling into a destroyed loader. For a
		// duplicate that never subscribed, this does nothing.
		PrivacyPolicy.onClosed -= PrivacyPolicyClosed;
	}

}
