/*
 * Drives the menu's challenge list and shop through taps, swipes and key presses on the headless
 * host. It checks which pages show, what the popups say, and how cards, bottles and unlocks change
 * the player's data. Several tests boot, wait for loading and open the Challenges page. The VIP
 * unlock test saves prefs to a temporary file and boots a second time from it, to check that the
 * unlock lasts.
 */
using System.IO;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
	public class MenuTests
	{
		static void Tap (UIItem item) {
			Host.Tap (item.rect.center.x, item.rect.center.y);
		}

		static void StartInTheList (string prefs = null) {
			Game.Start (prefs);
			Game.RunUntilLoaded ();
			Game.OpenChallenges ();
		}

		[Fact]
		public void ACategorysPlayButtonOpensItsLevelsAndTheirBackButtonReturnsToTheList () {
			StartInTheList ();
			UIInfoCategory first = MainLoader.instance.uiUpdater.challengeList.categoryItems [0];
			GameObject list = UIItemsController.Instance.GetUIItem (3000).GetTransform ().gameObject;
			// The category's button target id is its levels page; that id plus one is the page's
			// back button.
			GameObject levels = UIItemsController.Instance.GetUIItem (first.GetButtonTargetID ()).GetTransform ().gameObject;

			Tap (first.GetThisUIItem ().GetLevelButtonPlay ());
			Assert.True (levels.activeSelf);
			Assert.False (list.activeSelf);

			Game.TapItem (first.GetButtonTargetID () + 1);
			Assert.True (list.activeSelf);
			Assert.False (levels.activeSelf);
			Assert.Empty (Host.Errors);
		}

		[Fact]
		public void ADragUpTheListBringsCategory3sPlayButtonOnScreenAndADragDownAtTheTopMovesNothing () {
			StartInTheList ();
			UIInfoCategory third = MainLoader.instance.uiUpdater.challengeList.categoryItems [2];
			Transform play = third.GetThisUIItem ().GetLevelButtonPlay ().GetTransform ();
			Camera ui = MainMenuController.instance.UICamera;
			Vector3 built = ui.WorldToScreenPoint (play.position);
			// Category 3's play button starts below the screen's bottom edge, at a negative screen
			// y.
			Assert.True (built.y < 0);

			// Screen y grows upward, so a move from 1100 to 300 drags down; at the top of the list
			// this must move nothing.
			Host.Swipe (540, 1100, 540, 300, 0.5f);
			Assert.Equal (built, ui.WorldToScreenPoint (play.position));

			Host.Swipe (540, 300, 540, 1100, 0.5f);
			Vector3 at = ui.WorldToScreenPoint (play.position);
			// Up until the list's bottom meets its container's.
			Assert.Equal (UIItemsController.Instance.GetUIItem (3003).rect.height - UIItemsController.Instance.GetUIItem (3000).rect.height, at.y - built.y, 2);
			Assert.False (UIItemsController.Instance.GetUIItem (third.GetButtonTargetID ()).GetTransform ().gameObject.activeSelf);
			Host.Tap (at.x, at.y);
			Assert.True (UIItemsController.Instance.GetUIItem (third.GetButtonTargetID ()).GetTransform ().gameObject.activeSelf);
		}

		[Fact]
		public void TooFewVipCardsLeaveAPointsLockAndEscapeClosesThePopupThenGoesBackThenAsksToQuit () {
			StartInTheList ();
			Tap (MainLoader.instance.uiUpdater.challengeList.categoryItems [0].GetThisUIItem ().GetLevelButtonPlay ());
			// Level 2 needs 2 points: its VIP button asks to unlock it for 3 cards.
			Tap (Game.Panel (0, 2).GetLevelButtonVipCard ());
			Assert.Contains ("using VIP cards", Object.FindObjectOfType<PopupController> ().popupText.text);
			// TapPopup (1) taps x 400 × 1 − 60 = 340, the first of two buttons, to accept; with no
			// cards this only brings a second popup, and the lock stays.
			Game.TapPopup (1);
			Assert.Contains ("enough vip cards", Object.FindObjectOfType<PopupController> ().popupText.text);
			Assert.True (Game.Challenge (2).isLockedByPoints);
			Assert.Equal (0, PlayerDataHolder.instance.premiumPoints);

			// Each Escape undoes one step: it closes the popup, then leaves the Challenges page
			// for PlayMenu, then asks to quit.
			Host.Key (KeyCode.Escape);
			Assert.False (PopupHelper.PopupIsActive ());
			Host.Key (KeyCode.Escape);
			Assert.True (GameObject.Find ("PlayMenu").activeSelf);
			Assert.Null (GameObject.Find ("ChallengesPage"));
			Host.Key (KeyCode.Escape);
			Assert.Contains ("quit", Object.FindObjectOfType<PopupController> ().popupText.text);
			Game.TapPopup (2);
			Assert.True (Host.QuitRequested);
		}

		[Fact]
		public void VipCardsUnlockAPointsLockedLevelForGood () {
			// A temporary prefs file lets the second Game.Start read what the first launch saved;
			// finally deletes it even when an assertion fails.
			string prefs = Path.GetTempFileName ();
			try {
				Game.Start (prefs);
				// Five VIP cards are credited before loading ends; the unlock costs three, leaving
				// 5 − 3 = 2.
				Unibiller.CreditBalance ("VIP", 5);
				Game.RunUntilLoaded ();
				Game.OpenChallenges ();
				Tap (MainLoader.instance.uiUpdater.challengeList.categoryItems [0].GetThisUIItem ().GetLevelButtonPlay ());
				Tap (Game.Panel (0, 2).GetLevelButtonVipCard ());
				Game.TapPopup (1);

				Assert.Equal (2, PlayerDataHolder.instance.premiumPoints);
				Assert.False (Game.Challenge (2).isLockedByPoints);
				Assert.True (Game.Panel (0, 2).GetLevelButtonPlay ().GetTransform ().gameObject.activeSelf);
				Assert.Equal ("2", GameObject.Find ("VipCount").GetComponent<TextMesh> ().text);
				PlayerPrefs.Save ();

				// A fresh boot resets statics and reloads prefs from the file, so the unlock must
				// come from saved data.
				Game.Start (prefs);
				Assert.False (Game.Challenge (2).isLockedByPoints);
				Assert.True (Game.Panel (0, 2).GetLevelButtonPlay ().GetTransform ().gameObject.activeSelf);
			} finally {
				File.Delete (prefs);
			}
		}

		[Fact]
		public void WaterBottlesSkipATimeLock () {
			StartInTheList ();
			// The second argument adds five water bottles, since the assertion below reads 5 minus
			// the unlock cost.
			PlayerDataHolder.instance.ChangeGlobalScores (0, 5);
			Game.Challenge (0).TimeLockCheck (true);
			MainLoader.instance.uiUpdater.challengeList.UpdateOneLevel (Game.Challenge (0), 0);
			Tap (MainLoader.instance.uiUpdater.challengeList.categoryItems [0].GetThisUIItem ().GetLevelButtonPlay ());
			Tap (Game.Panel (0, 0).GetLevelButtonWater ());
			Game.TapPopup (1);

			Assert.False (Game.Challenge (0).isLockedByTime);
			Assert.Equal (5 - Game.Challenge (0).costToUnlockWater, PlayerDataHolder.instance.waterBottles);
			Assert.True (Game.Panel (0, 0).GetLevelButtonPlay ().GetTransform ().gameObject.activeSelf);
		}

		[Fact]
		public void ThePlayButtonOfAFreeLevelStartsIt () {
			StartInTheList ();
			Tap (MainLoader.instance.uiUpdater.challengeList.categoryItems [0].GetThisUIItem ().GetLevelButtonPlay ());
			Tap (Game.Panel (0, 1).GetLevelButtonPlay ());
			Assert.Equal (1, GameDataHolder.instance.currentLevelID);
			Assert.Equal (ELevelType.challengeLevel, GameDataHolder.instance.currentLevelTypePlaying);
			Assert.Equal (1, GameDataHolder.instance.lastResults.levelID);
		}

		[Fact]
		public void WaterIsBoughtWithVipCardsOrTheVipPageOpens () {
			Game.Start ();
			Game.RunUntilLoaded ();
			ShopUIController shop = ShopUIController.instance;
			Host.Tap (540, 1720);	// the top bar's Shop button: the water page
			// With no cards the tap buys nothing; it shows shop page 1 and hides page 2, so the
			// Water tab is tapped before trying again.
			Host.Tap (540, 960);	// 3 bottles for 2 cards, with none
			Assert.True (shop.shopPages [1].activeSelf);
			Assert.False (shop.shopPages [2].activeSelf);
			Assert.Equal (0, PlayerDataHolder.instance.waterBottles);

			// The third argument gives five VIP cards; three bottles cost two, leaving 5 − 2 = 3,
			// and the bottles are saved to prefs and shown.
			PlayerDataHolder.instance.ChangeGlobalScores (0, 0, 5);
			Host.Tap (890, 1510);	// the Water tab
			Host.Tap (540, 960);
			Assert.Equal (3, PlayerDataHolder.instance.waterBottles);
			Assert.Equal (3, PlayerDataHolder.instance.premiumPoints);
			Assert.Equal (3, PlayerPrefs.GetInt ("waterBottles"));
			Assert.Equal ("3", GameObject.Find ("WaterCount").GetComponent<TextMesh> ().text);
		}

		[Fact]
		public void AVipPackThatTheStoreLeavesUnpaidCreditsNothing () {
			Game.Start ();
			Game.RunUntilLoaded ();
			string failed = null;
			// The store reports the purchase as failed, and the handler keeps the id of the failed
			// product.
			StoreManager.PurchaseFailedEvent += id => failed = id;
			Host.Tap (540, 1720);
			Host.Tap (540, 1510);	// the shop's VIP tab
			Host.Tap (540, 960);	// 5 cards from the store
			Assert.Equal ("12", failed);
			Assert.Equal (0, PlayerDataHolder.instance.premiumPoints);
		}

		[Fact]
		public void ASwipeOnAShopPageSettlesOnTheNearestPane () {
			Game.Start ();
			Game.RunUntilLoaded ();
			Host.Tap (540, 1720);
			Transform page = ShopUIController.instance.shopPages [2].transform;
			// A 420-pixel drag to the left settles the page at −600.
			Host.Swipe (800, 960, 380, 960, 0.3f);
			Host.Run (0.5f);
			Assert.Equal (-600, page.localPosition.x, 1);
			// A 200-pixel drag back to the right is not enough to leave that pane.
			Host.Swipe (300, 960, 500, 960, 0.3f);
			Host.Run (0.5f);
			Assert.Equal (-600, page.localPosition.x, 1);
		}
	}
}
