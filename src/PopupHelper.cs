/*
 * Opens and closes the game's modal popups from static methods. Each show method clones a prefab
 * held by the persistent instance, gets its PopupController and passes Setup a message, button
 * labels, one callback per button and an optional image, then records the clone in the shared
 * activePopup slot. Button callbacks and the toggle branches destroy the popup and clear that
 * slot. MainMenuController or GamePlayController input is switched off while a popup is up and
 * back on when it goes. Start must have run before any popup opens, and results leave the class
 * through two static events and the polled vipWaterConfirm flag.
 */
using UnityEngine;

/// <summary>
/// Popups share one static activePopup slot, so at most one is open at a time; most show methods
/// close the open one instead when called again.
/// </summary>
public class PopupHelper : MonoBehaviour {

	/// <summary>
	/// Prefabs cloned by the show methods: popupBase for two-button prompts, popupInfo for
	/// one-button notices, and inHouse1 and inHouse2 for popups with a ToShopButton child that the
	/// show method configures.
	/// </summary>
	public GameObject popupBase;
	public GameObject popupRating;
	public GameObject popupInfo;
	public GameObject inHouse1;
	public GameObject inHouse2;

	/// <summary>
	/// Holds the one open popup; a null or destroyed value means none is open, and each non-empty
	/// show method checks it before opening anything.
	/// </summary>
	static GameObject activePopup;

	/// <summary>
	/// Images passed to Setup as its last argument: waterImage for the water popups, vipImage for
	/// the VIP popups, and waterVipImage only in PopupVipWater.
	/// </summary>
	public Texture waterImage;
	public Texture vipImage;
	public Texture waterVipImage;

	/// <summary>
	/// Set by ThanksPopup and cleared only by ClosePopup.
	/// </summary>
	static bool isThanksPopup;

	/// <summary>
	/// Set in Start; opening any popup before then fails with a NullReferenceException when a
	/// prefab is read through it.
	/// </summary>
	static PopupHelper _instance = null;

	/// <summary>
	/// eGamePaused_BackToMenu is raised by the pause popup's second button, and
	/// ePopupHelper_RewardAd by OK on the rewarded-video prompt. Both are null-checked, so having
	/// no subscriber is allowed.
	/// </summary>
	public static event System.Action eGamePaused_BackToMenu;
	public static event System.Action ePopupHelper_RewardAd;

	/// <summary>
	/// Keeps the helper across scene loads so the static methods keep a valid _instance; a later
	/// instance's Start would overwrite it.
	/// </summary>
	void Start () {
		DontDestroyOnLoad(this);
		_instance = this;
	}
	
	/// <summary>
	/// Toggles the pause popup: opens it and disables gameplay input, or closes the open popup and
	/// re-enables input.
	/// </summary>
	public static void PauseMenu () {

		// Only GamePlayController input is switched here, on open, on Resume and in the close
		// branch; the Back to menu button also turns MainMenuController input on.
		if (!activePopup) {
			GamePlayController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupBase) as GameObject;

			PopupController pc = go.GetComponent<PopupController>();

			pc.Setup ("Game Paused",
			                 "Resume game",
			                 "Back to menu",
			                 (t) => {GamePlayController.inputEnabled = true; Destroy(t.gameObject); activePopup = null; },
			                 (t) => {
				// Both flags are static and outlive the scene change, so both are set on here
				// rather than left off by the pause popup.
				GamePlayController.inputEnabled = true;
				MainMenuController.inputEnabled = true;
				
				SoundControler.Instance.StopSound("msc_stadiumCrowdIdle_01");

				AnalGooglePlug.SendLevelsEndEvent(GameDataHolder.instance.currentLevelID, -1);

				// dontSendFlag and the back-to-menu event run before scene 6 loads.
				AnalyticsOnEnable.dontSendFlag = true;
				if (eGamePaused_BackToMenu != null) 
					eGamePaused_BackToMenu();

				// Uses lastResults.levelID to choose the level for TimeLockCheck, not
				// currentLevelID.
				GameDataHolder.instance.challengeLevels[GameDataHolder.instance.lastResults.levelID].TimeLockCheck(true);
				// activePopup is static and survives the level load, so it is reset here along
				// with destroying the popup.
				Application.LoadLevel(6);
					
				Destroy(t.gameObject);
				activePopup = null;
			},
			                 null);
			// The slot is filled only after Setup returns, so the guard above stays the only check
			// against opening twice.
			activePopup = go;
		} else {
			// Calling PauseMenu while any popup is open, not just the pause one, closes that popup
			// and turns gameplay input back on.
			GamePlayController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
	}

	/// <summary>
	/// Same toggle pattern for the quit prompt, but on MainMenuController input; OK quits without
	/// clearing the slot or the input flag.
	/// </summary>
	public static void ExitPopup () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupBase) as GameObject;

			PopupController pc = go.GetComponent<PopupController>();
			
			pc.Setup ("Do you want to quit?",
			                 "Cancel",
			                 "OK",
			                 (t) => {MainMenuController.inputEnabled = true; Destroy(t.gameObject); activePopup = null; },
			                 (t) => Application.Quit(),
			                 null);
			activePopup = go;
		} 
		else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
	}

	/// <summary>
	/// Shows nothing if a popup is already open; unlike the toggle methods it does not close it.
	/// </summary>
	public static void AdColonyThanks () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupInfo) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			
			// The amount shown is AdColonyManager.lastV4VCAmount.
			pc.Setup ("You've earned\n" + AdColonyManager.lastV4VCAmount + " water bottles",
			                 "OK",
			                 null,
			                 (t) => {Destroy(t.gameObject); activePopup = null; MainMenuController.inputEnabled = true; },
			                 null,
			                 null);
			activePopup = go;
		} 
		
	}

	public static void MoPubThanks () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupInfo) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			
			// The amount is fixed at 2, matching the currency offered in MopubRewardedVideo.
			pc.Setup ("You've earned\n" + 2 + " water bottles",
			          "OK",
			          null,
			          (t) => {Destroy(t.gameObject); activePopup = null; MainMenuController.inputEnabled = true; },
			          null,
			          null);
			activePopup = go;
		} 
		
	}

	/// <summary>
	/// Offers a video only when AdManager reports one ready; otherwise an info popup says none are
	/// available. Input is disabled in both cases.
	/// </summary>
	public static void MopubRewardedVideo () {
		
		if (!activePopup) {
			// The offered amount is a local constant; the reward notice shown afterwards repeats
			// the literal 2 on its own.
			int currency = 2;
			MainMenuController.inputEnabled = false;

			// Readiness is checked once, when the prompt opens; OK later raises
			// ePopupHelper_RewardAd without checking again.
			if (AdManager.IsRewardedVideoReady()) {
				GameObject go = Instantiate(_instance.popupBase) as GameObject;
				
				PopupController pc = go.GetComponent<PopupController>();
				
				// OK raises the reward event before destroying the popup and clearing the slot, so
				// a subscriber that synchronously opens a popup finds this one still registered,
				// and that call is ignored.
				pc.Setup ("Watch video\n to earn " + currency + " water bottles?",
				          "OK",
				          "Cancel",
				          (t) => {MainMenuController.inputEnabled = true; if (ePopupHelper_RewardAd != null) ePopupHelper_RewardAd(); Destroy(t.gameObject); activePopup = null; },
				          (t) => {MainMenuController.inputEnabled = true; Destroy(t.gameObject); activePopup = null; },
				          null);
				activePopup = go;
			}
			else {
				// Even with no video the slot is filled, so other popups that only open on an
				// empty slot are blocked until OK is pressed.
				GameObject go = Instantiate(_instance.popupInfo) as GameObject;
				
				PopupController pc = go.GetComponent<PopupController>();
				
				pc.Setup ("Sorry, currently there are\nno videos for your region.",
				          "OK",
				          null,
				          (t) => {MainMenuController.inputEnabled = true; Destroy(t.gameObject); activePopup = null; },
				          null,
				          null);
				activePopup = go;
			}
		} 
		
	}

	public static void AdColonyConfirm () {
		
	}

	/// <summary>
	/// Set true only by OK in VipUnlockConfirm or WaterSkipConfirm; reset when either opens and in
	/// ClosePopup. Callers poll it after the popup closes.
	/// </summary>
	public static bool vipWaterConfirm;

	/// <summary>
	/// Cancel leaves vipWaterConfirm false; OK sets it before destroying the popup and restoring
	/// input, so the value is settled by the time input comes back.
	/// </summary>
	public static void VipUnlockConfirm () {
		
		if (!activePopup) {
			vipWaterConfirm = false;
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupBase) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			
			pc.Setup ("Do you want to unlock this level\nusing VIP cards?",
			          "OK",
			          "Cancel",
			          (t) => {vipWaterConfirm = true; Destroy(t.gameObject); activePopup = null; MainMenuController.inputEnabled = true; },
			          (t) => {MainMenuController.inputEnabled = true; Destroy(t.gameObject); activePopup = null; },
			          null);
			activePopup = go;
		} 
		
	}

	/// <summary>
	/// Shares vipWaterConfirm with VipUnlockConfirm, so the flag alone does not tell a caller which
	/// prompt was confirmed.
	/// </summary>
	public static void WaterSkipConfirm () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupBase) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			
			pc.Setup ("Do you want to skip waiting time\nusing water bottles?",
			          "OK",
			          "Cancel",
			          (t) => {vipWaterConfirm = true; Destroy(t.gameObject); activePopup = null; MainMenuController.inputEnabled = true; },
			          (t) => {MainMenuController.inputEnabled = true; Destroy(t.gameObject); activePopup = null; },
			          null);
			// Reset happens after Setup, but still before the user can press OK.
			vipWaterConfirm = false;
			activePopup = go;
		} 
		
	}

	public static void ThanksPopup () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.popupInfo) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			
			pc.Setup ("Thanks!",
			                 "OK",
			                 null,
			                 (t) => {Destroy(t.gameObject); activePopup = null; MainMenuController.inputEnabled = true; },
			                 null,
			                 null);
			activePopup = go;
			isThanksPopup = true;
		} 
		
	}

	/// <summary>
	/// Info popup with a shop button aimed at shopPages[2]; the button fields are set before Setup.
	/// </summary>
	public static void PopupWater1 () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.inHouse1) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			// The button's fields are read from ShopUIController.instance, so the shop UI must
			// exist when this popup opens.
			ToShopButton tsb = go.GetComponentInChildren<ToShopButton>();
			tsb.firstPage = false;
			tsb.pageGroupID = 0;
			tsb.prevPage = null;
			// Index 2 is used for water popups and index 1 for VIP popups.
			tsb.shopPage = ShopUIController.instance.shopPages[2];
			tsb.targetPage = ShopUIController.instance.shopMainPage;


			pc.Setup ("Water bottles allow you to skip waiting time." + System.Environment.NewLine+ "You can get them for VIP cards.",
			                 "OK",
			                 null,
			                 (t) => {
					MainMenuController.inputEnabled = true;
					activePopup = null; 
					Destroy(t.gameObject);
			},
			                 null,
			                 _instance.waterImage);
			// Toggle: calling PopupWater1 again while any popup is open closes that popup and
			// restores menu input.
			activePopup = go;
		} else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
		
	}
	
	/// <summary>
	/// Same as PopupWater1, but the shop button points at shopPages[1] and the image is vipImage.
	/// </summary>
	public static void PopupVip1 () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.inHouse1) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			ToShopButton tsb = go.GetComponentInChildren<ToShopButton>();
			tsb.firstPage = false;
			tsb.pageGroupID = 0;
			tsb.prevPage = null;
			tsb.shopPage = ShopUIController.instance.shopPages[1];
			tsb.targetPage = ShopUIController.instance.shopMainPage;
			
			
			pc.Setup ("If you have problems with a challenge," + System.Environment.NewLine+ "you can unlock another one by using VIP cards.",
			          "OK",
			          null,
			          (t) => {
					MainMenuController.inputEnabled = true;
					activePopup = null; 
					Destroy(t.gameObject);
			},
			          null,
			          _instance.vipImage);
			activePopup = go;
		} else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
		
	}
	
	/// <summary>
	/// On CLOSE, input is restored only if no ShopEnableDisable object is enabled, so the shop
	/// keeps its input state when open.
	/// </summary>
	public static void PopupVip2 () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.inHouse2) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			ToShopButton tsb = go.GetComponentInChildren<ToShopButton>();
			tsb.firstPage = false;
			tsb.pageGroupID = 0;
			tsb.prevPage = null;
			tsb.shopPage = ShopUIController.instance.shopPages[1];
			tsb.targetPage = ShopUIController.instance.shopMainPage;
			
			
			pc.Setup ("If you want to skip waiting time " + System.Environment.NewLine+ "you can use water bottles bought with VIP cards.",
			          "CLOSE",
			          "SHOP",
			          (t) => {
					if (!ShopEnableDisable.shopEnabled) {
						MainMenuController.inputEnabled = true;
					}
					
					Destroy(t.gameObject); 
					activePopup = null; 
					
			},
			          (t) => {
					MainMenuController.inputEnabled = true;
					// SHOP forwards to the ToShopButton configured above, then destroys the popup
					// without clearing activePopup. The slot keeps the destroyed object, which the
					// guards read as empty once Unity finishes the destruction.
					t.GetComponentInChildren<ToShopButton>().OnClick();
					Destroy(t.gameObject);
					
			},
			          _instance.vipImage);
			activePopup = go;
		} else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
		
	}

	/// <summary>
	/// Same as PopupVip2 except for its text and waterVipImage; the shop button still targets
	/// shopPages[1].
	/// </summary>
	public static void PopupVipWater () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.inHouse2) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			ToShopButton tsb = go.GetComponentInChildren<ToShopButton>();
			tsb.firstPage = false;
			tsb.pageGroupID = 0;
			tsb.prevPage = null;
			tsb.shopPage = ShopUIController.instance.shopPages[1];
			tsb.targetPage = ShopUIController.instance.shopMainPage;
			
			
			pc.Setup ("If you want to play more get VIP cards or water bottles.",
			          "CLOSE",
			          "SHOP",
			          (t) => {
					if (!ShopEnableDisable.shopEnabled) {
						MainMenuController.inputEnabled = true;
					}
					
					Destroy(t.gameObject); 
					activePopup = null; 
					
			},
			          (t) => {
					MainMenuController.inputEnabled = true;
					t.GetComponentInChildren<ToShopButton>().OnClick();
					Destroy(t.gameObject);
					
			},
			          _instance.waterVipImage);
			activePopup = go;
		} else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
		
	}

	public static void PopupNotEnoughWater () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.inHouse2) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			ToShopButton tsb = go.GetComponentInChildren<ToShopButton>();
			tsb.firstPage = false;
			tsb.pageGroupID = 0;
			tsb.prevPage = null;
			// Water variant of the same pattern: the shop button aims at shopPages[2], the image
			// is waterImage and the labels are NOT NOW and BUY.
			tsb.shopPage = ShopUIController.instance.shopPages[2];
			tsb.targetPage = ShopUIController.instance.shopMainPage;
			
			
			pc.Setup ("You don't have enough water bottles." + System.Environment.NewLine+ "Do you want to buy more now?",
			          "NOT NOW",
			          "BUY",
			          (t) => {
					
					if (!ShopEnableDisable.shopEnabled) {
						MainMenuController.inputEnabled = true;
					}
					
					Destroy(t.gameObject); 
					activePopup = null; 
					
			},
			          (t) => {
					MainMenuController.inputEnabled = true;
					t.GetComponentInChildren<ToShopButton>().OnClick();
					Destroy(t.gameObject);
					
			},
			          _instance.waterImage);
			activePopup = go;
		} else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}

	}

	public static void PopupNotEnoughVips () {
		
		if (!activePopup) {
			MainMenuController.inputEnabled = false;
			GameObject go = Instantiate(_instance.inHouse2) as GameObject;
			
			PopupController pc = go.GetComponent<PopupController>();
			ToShopButton tsb = go.GetComponentInChildren<ToShopButton>();
			tsb.firstPage = false;
			tsb.pageGroupID = 0;
			tsb.prevPage = null;
			tsb.shopPage = ShopUIController.instance.shopPages[1];
			tsb.targetPage = ShopUIController.instance.shopMainPage;
			
			
			pc.Setup ("You don't have enough vip cards." + System.Environment.NewLine+ "Do you want to buy more now?",
			          "NOT NOW",
			          "BUY",
			          (t) => {
					// Unlike the other inHouse2 popups, NOT NOW restores menu input even while the
					// shop is enabled.
					MainMenuController.inputEnabled = true;
					Destroy(t.gameObject); 
					activePopup = null; 
					
			},
			          (t) => {
					MainMenuController.inputEnabled = true;
					t.GetComponentInChildren<ToShopButton>().OnClick();
					Destroy(t.gameObject);
					
			},
			_instance.vipImage);
			activePopup = go;
		} else {
			MainMenuController.inputEnabled = true;
			Destroy(activePopup);
			activePopup = null;
		}
		
	}

	/// <summary>
	/// Closes any open popup, clearing the thanks flag and the confirm result and re-enabling menu
	/// input.
	/// </summary>
	public static void ClosePopup () {
		// Does nothing when no popup is open, so vipWaterConfirm and isThanksPopup survive a
		// redundant call.
		if (activePopup) {
			if (isThanksPopup) {isThanksPopup = false;}
			// Clearing the confirm result here means a prompt closed this way never reports OK to
			// a caller polling the flag.
			vipWaterConfirm = false;
			Destroy(activePopup);
			activePopup = null;
			// Only menu input is restored; GamePlayController input switched off by PauseMenu
			// stays off after this call.
			MainMenuController.inputEnabled = true;
		}
	}

	/// <summary>
	/// True while a popup is registered; the object left behind by a SHOP or BUY press reads false
	/// once it is destroyed.
	/// </summary>
	public static bool PopupIsActive () {

		// Relies on Unity's implicit bool conversion, which is false for destroyed objects.
		return activePopup;
	}
}
