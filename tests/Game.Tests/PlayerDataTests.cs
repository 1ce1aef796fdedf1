/*
 * Exercises the player and game data holders after a fresh start. It checks that score and ball
 * changes are added and written through the prefs controller, that perfect-score counts unlock
 * achievements at set thresholds and record them in prefs and analytics, and that a tournament
 * draws four different contestants from the loaded players.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
	public class PlayerDataTests
	{
		[Fact]
		public void ChangeGlobalScoresAddsAndSavesKeepingTheFilesVersion () {
			Game.Start ();
			// The two calls add per field: score 2+1=3, bottles 3-1=2, premium 5-2=3.
			PlayerDataHolder.instance.ChangeGlobalScores (2, 3, 5);
			PlayerDataHolder.instance.ChangeGlobalScores (1, -1, -2);

			Assert.Equal (3, PlayerDataHolder.instance.globalScore);
			Assert.Equal (2, PlayerDataHolder.instance.waterBottles);
			Assert.Equal (3, PlayerDataHolder.instance.premiumPoints);
			GameDataArgs saved = MainLoader.instance.playerPrefsController.LoadGameData ();
			// The saved record keeps updateNumber 1 alongside the three new totals.
			Assert.Equal (new[] { 1, 3, 2, 3 }, new[] { saved.updateNumber, saved.globalScore, saved.waterBottles, saved.premiumPoints });
		}

		[Fact]
		public void ChangeBallsSavesTheCountAndNeverGoesBelowZero () {
			Game.Start ();
			Assert.Equal (2, PlayerDataHolder.instance.ChangeBalls (BallType.Fire, 2));
			// 2 - 5 would be -3, but the count is held at 0.
			Assert.Equal (0, PlayerDataHolder.instance.ChangeBalls (BallType.Fire, -5));
			Assert.Equal (1, PlayerDataHolder.instance.ChangeBalls (BallType.Ghost, 1));
			Player saved = MainLoader.instance.playerPrefsController.LoadPlayerData ();
			Assert.Equal (0, saved.myBalls [BallType.Fire]);
			Assert.Equal (1, saved.myBalls [BallType.Ghost]);
		}

		[Fact]
		public void PerfectScoresUnlockAchievement200AtThreeThen201AtFive () {
			Game.Start ();
			GameDataHolder.sessionPerfectScores = 2;
			Assert.False (GameDataHolder.instance.achievementInfoDict [200].unlocked);
			GameDataHolder.sessionPerfectScores = 3;
			Assert.True (GameDataHolder.instance.achievementInfoDict [200].unlocked);
			// The unlock at 3 resets the session counter to 0.
			Assert.Equal (0, GameDataHolder.sessionPerfectScores);
			Assert.Equal (1, PlayerPrefs.GetInt ("AchievementUnlocked200"));

			GameDataHolder.sessionPerfectScores = 3;
			// With 200 already unlocked, 3 is now stored as given instead of resetting the
			// counter.
			Assert.Equal (3, GameDataHolder.sessionPerfectScores);
			GameDataHolder.sessionPerfectScores = 5;
			Assert.True (GameDataHolder.instance.achievementInfoDict [201].unlocked);
			Assert.Equal (1, PlayerPrefs.GetInt ("AchievementUnlocked201"));
			// Analytics entries are logged as text, here the event name, the achievement id, an
			// empty field and 0, separated by bars.
			Assert.Contains ("Achievements_unlocked|201||0", AnalGooglePlug.Events);
		}

		[Fact]
		public void ATournamentGetsFourDistinctContestants () {
			Game.Start ();
			Level cup = GameDataHolder.instance.tournamentLevels [0];
			GameDataHolder.instance.PrepareTournament (new UIAction (EMainActionType.playLevel, 0, 0, "tournamentLevel", 0));

			Assert.True (cup.GetTournamentInfo ().tournamentInProgress);
			Player[] contestants = cup.GetTournamentInfo ().contestants;
			Assert.Equal (4, contestants.Distinct ().Count ());
			// Each contestant is one of the loaded player objects, not a copy.
			Assert.All (contestants, p => Assert.Contains (p, GameDataHolder.instance.players.Values));

			// Four players are just enough.
			for (int id = 4; id < 8; id++)
				GameDataHolder.instance.players.Remove (id);
			// Ids 4 to 7 are removed, and the draw must still give four different players.
			Assert.Equal (4, GameDataHolder.instance.ChooseRandomPlayerForTournament ().Distinct ().Count ());
		}
	}
}
