/*
 * Plays challenge levels end to end through the headless host. Each test boots, waits for loading,
 * starts a level with its button in the list and shoots by swiping. It then reads the stored
 * results, player counters, prefs, the analytics and audio histories and the end panels. The
 * helpers look UI items up by id in UIItemsController; Shown uses activeInHierarchy, so an item
 * inside a hidden parent counts as hidden.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using MIVEFEN.Rater.Example;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
	public class LevelTests
	{
		/// <summary>
		/// Plays a level of the first category with its play button in the menu's list (its items
		/// start at 3504 + 21 a level; the button is the fifth).
		/// </summary>
		static void Play (int level) {
			UIItemsController.Instance.GetUIItem (3508 + 21 * level).GetTransform ().GetComponent<UIActionButton> ().OnClick ();
			Host.Run (2);
		}

		/// <summary>
		/// A swipe from the bottom middle to x, y, then the ball's flight. With the level's camera,
		/// y 650 reaches the goal line under the bar and x 1000 wide of the post.
		/// </summary>
		static void Shoot (float x, float y) {
			Host.Swipe (540, 100, x, y, 0.3f);
			// 1.2 seconds covers the ball's flight, so the shot has counted before the shots-left
			// text is read.
			Host.Run (1.2f);
		}

		static void Tap (int id) {
			Vector2 at = UIItemsController.Instance.GetUIItem (id).rect.center;
			Host.Tap (at.x, at.y);
		}

		static bool Shown (int id) {
			return UIItemsController.Instance.GetUIItem (id).GetTransform ().gameObject.activeInHierarchy;
		}

		static string Text (int id) {
			return UIItemsController.Instance.GetUIItem (id).GetText ().GetTextMesh ().text;
		}

		static WinLooseInfo Panel () {
			return Object.FindObjectOfType<WinLooseInfo> ();
		}

		[Fact]
		public void AWonLevelGivesItsNewCupsAndRewardsAndTheMenuShowsThemAndTheWait () {
			Game.Start ();
			Game.RunUntilLoaded ();
			// The session counters are static and are read before playing, so the test checks how
			// they change rather than fixed values.
			int games = SessionInfo.GameCounter, won = SessionInfo.WonInARow;
			Play (0);
			Assert.Equal ("shots left:10", Text (5));
			for (int i = 0; i < 10; i++) {
				// The first seven swipes go to the middle of the goal; the last three go wide, to
				// x 1000.
				Shoot (i < 7 ? 540 : 1000, 650);
				Assert.Equal ("shots left:" + (9 - i), Text (5));
			}

			// 7 goals of 10: two trophies, whose rewards are one and two water bottles.
			LevelResults r = GameDataHolder.instance.lastResults;
			// One trophy for each third of the shots: 7 ÷ 3.33 = 2.1, rounded down to 2; all ten
			// goals would give 3.
			Assert.True (r.won && r.score == 2 && r.bestScore == 2 && r.aims == 7 && r.shots == 10);
			Assert.Equal (new[] { 1, 2, 0 }, new[] { r.rewardBronzeNum, r.rewardSilverNum, r.rewardGoldNum });
			Assert.Equal (3, PlayerDataHolder.instance.waterBottles);
			Assert.Equal (2, PlayerDataHolder.instance.globalScore);
			Assert.Equal (2, PlayerPrefs.GetInt ("LevelTrophieschallengeLevel0"));
			Assert.Equal (games + 1, SessionInfo.GameCounter);
			Assert.Equal (won + 1, SessionInfo.WonInARow);
			Assert.Equal ("Levels_end|0|2", AnalGooglePlug.Events.Last ());
			Assert.True (Shown (20));
			Assert.Equal ("Congratulations! You won!", Text (21));
			Assert.Equal ("2", Text (35));
			Assert.Equal (new[] { true, true, false, true }, ChallengeUI.instance.rewardsCont.Select (c => c [0].GetTransform ().gameObject.activeSelf));
			// Each reward's items keep their own ids.
			Assert.All (ChallengeUI.instance.rewardsCont.SelectMany (c => c), item => Assert.Same (item, UIItemsController.Instance.GetUIItem (item.GetID ())));
			Assert.Equal ("You Won !", Panel ().winlooseText.text);
			Assert.Equal ("7", Panel ().aimsText.text);
			Assert.Equal ("icon_water", Panel ().reward1.material.mainTexture.name);
			Assert.Equal ("3", Panel ().reward1num.text);

			// Tapping 22 hides popup 20 and shows 29; tapping 31 then loads scene 6, where the
			// list shows the two cups and level 0's new wait.
			Tap (22);
			Assert.False (Shown (20));
			Assert.True (Shown (29));
			Tap (31);
			Host.Run (1);
			Assert.Equal (6, Application.loadedLevel);
			Assert.Equal ("stop msc_stadiumCrowdIdle_01", MasterAudio.History.Last ());
			UIInfoLevel panel = MainLoader.instance.uiUpdater.challengeList.categoryItems [0].GetSubItems () [0];
			Assert.Equal ("icon_cup_gold", panel.GetTrophies (1).GetTransform ().renderer.material.mainTexture.name);
			Assert.Equal ("icon_cup_black", panel.GetTrophies (2).GetTransform ().renderer.material.mainTexture.name);
			Assert.Matches ("^Wait\n00h:0[45]m", panel.GetLevelInfoTimer ().GetText ().GetTextMesh ().text);
			Assert.Contains ("Menu/TopBar/CupCount \"2\"", Host.Describe ());
		}

		[Fact]
		public void TrophiesComeOnePerThirdOfTheShotsAndOnlyNewOnesAreRewarded () {
			Game.Start ();
			Game.RunUntilLoaded ();
			// Level 1 already has one cup, so of this run's three only the second and third are
			// new: two bottles and one bonus ball, and the global score grows by 3 − 1 = 2.
			Game.Challenge (1).scoreTrophies = 1;
			int perfect = GameDataHolder.sessionPerfectScores;
			Play (1);
			for (int i = 0; i < 10; i++)
				Shoot (540, 650);
			// Silver (two bottles) and gold (a bonus ball) are new, bronze was won before.
			Assert.Equal (2, PlayerDataHolder.instance.waterBottles);
			Assert.Equal (1, PlayerDataHolder.instance.player.myBalls [BallType.Bonus]);
			Assert.Equal (2, PlayerDataHolder.instance.globalScore);
			Assert.Equal (3, PlayerPrefs.GetInt ("LevelTrophieschallengeLevel1"));
			Assert.Equal (perfect + 1, GameDataHolder.sessionPerfectScores);

			// Again with 6 goals: one trophy (a third is 3.3 goals), below the best of three.
			Application.LoadLevel (1);
			Host.Run (2);
			for (int i = 0; i < 10; i++)
				Shoot (i < 6 ? 540 : 1000, 650);
			LevelResults r = GameDataHolder.instance.lastResults;
			// 6 ÷ 3.33 = 1.8 gives one cup, which is below the stored three, so nothing is new: no
			// rewards, no change to bottles or global score, and the button says Continue.
			Assert.True (r.won && r.score == 1 && r.bestScore == 3);
			Assert.Equal (0, r.rewardBronzeNum);
			Assert.Equal (3, Game.Challenge (1).scoreTrophies);
			Assert.Equal (2, PlayerDataHolder.instance.waterBottles);
			Assert.Equal (2, PlayerDataHolder.instance.globalScore);
			Assert.Equal ("0", Text (35));
			Assert.Equal ("Continue", Panel ().claimContinueText.text);
		}

		[Fact]
		public void ShotsOverTheBarOrIntoTheGroundMissAndALevelWithoutGoalsIsLost () {
			Game.Start ();
			Game.RunUntilLoaded ();
			int balance = SessionInfo.GameBalance;
			Play (0);
			for (int i = 0; i < 10; i++)
				Shoot (540, i % 2 == 0 ? 1000 : 300);

			Assert.False (GameDataHolder.instance.lastResults.won);
			Assert.Equal (0, GameDataHolder.instance.lastResults.aims);
			Assert.True (Shown (20));
			Assert.Equal ("You Lost!", Text (21));
			Assert.Equal ("You Lost !", Panel ().winlooseText.text);
			Assert.False (Panel ().rewards.activeSelf);
			Assert.Equal (0, PlayerDataHolder.instance.waterBottles);
			Assert.Equal (0, PlayerDataHolder.instance.globalScore);
			Assert.Equal (0, SessionInfo.WonInARow);
			// A loss resets the win streak and lowers the game balance by one.
			Assert.Equal (balance - 1, SessionInfo.GameBalance);
		}

		[Fact]
		public void TheBackButtonAndEscapePauseTheLevelAndBackToMenuStartsItsWait () {
			Game.Start ();
			Game.RunUntilLoaded ();
			Play (0);
			// Item 10 pauses; the shot that follows must not be taken while paused, so ten shots
			// stay.
			Tap (10);
			Assert.Contains ("\"Game Paused\"", Host.Describe ());
			Shoot (540, 650);
			Assert.Equal ("shots left:10", Text (5));
			Host.Key (KeyCode.Escape);
			Assert.True (GamePlayController.inputEnabled);
			Assert.DoesNotContain ("\"Game Paused\"", Host.Describe ());
			// The second of the popup's two buttons sits at x 400 × 2 − 60 = 740, as in
			// Game.TapPopup.
			Tap (10);
			// "Back to menu", the popup's second button.
			Host.Tap (740, 810);
			Host.Run (1);

			Assert.Equal (6, Application.loadedLevel);
			// Leaving by the menu starts level 0's time lock and logs the end event with −1, where
			// a won level logs its score.
			Assert.True (Game.Challenge (0).isLockedByTime);
			Assert.Equal ("Levels_end|0|-1", AnalGooglePlug.Events.Last ());
			Assert.Equal ("stop msc_stadiumCrowdIdle_01", MasterAudio.History.Last ());
		}
	}
}
