/*
 * Checks start-up in three cases. A first launch loads the bundled data, hides the loading screen
 * and fills the challenge menu. A second launch on the same saved file reads back edited levels,
 * shop items, groups and texts instead of the XML. A saved global score is spread over the
 * challenge trophies only while no per-level trophy keys exist. Host.Describe supplies the menu
 * text that the assertions search.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
	public class StartUpTests
	{
		[Fact]
		public void StartUpLoadsTheDataAndShowsTheChallengeListInTheMenu () {
			Game.Start ();
			// The loading screen is up right after start and hidden only once RunUntilLoaded lets
			// loading finish.
			Assert.True (Loader.instance.screen.activeSelf);
			Game.RunUntilLoaded ();

			Assert.Empty (Host.Errors);
			Assert.False (Loader.instance.screen.activeSelf);
			Assert.True (MainMenuController.inputEnabled);
			Assert.NotNull (GameObject.FindWithTag ("UICamera"));
			Assert.Equal (9, GameDataHolder.instance.challengeLevels.Count);
			Assert.Equal (3, PlayerDataHolder.instance.alreadyUnlockedGroups.Length);
			// A first launch stores update number 1 and flags itself as the first launch after an
			// update.
			Assert.Equal (1, PlayerPrefs.GetInt ("updateNumber"));
			Assert.Equal (1, PlayerPrefs.GetInt ("FirstLaunchAfterUpdate"));
			Assert.Equal ("Player", PlayerDataHolder.instance.player.playerName);
			Assert.Equal ("Australia", PlayerDataHolder.instance.player.nationality.name);
			Game.OpenChallenges ();
			string screen = Host.Describe ();
			Assert.Contains ("mainMenuBelka", screen);
			// Describe writes line breaks inside a label as a literal backslash-n, so each match
			// is one two-line "Progress / 0%" label.
			Assert.Equal (3, screen.Split ('\n').Count (l => l.Contains ("Progress: \\n0%")));
			Assert.Contains ("\"Category 3\"", screen);
			Assert.DoesNotContain ("Far post", screen);
		}

		[Fact]
		public void SecondLaunchLoadsTheSavedDataInsteadOfTheXml () {
			string prefs = Path.GetTempFileName ();
			try {
				Game.Start (prefs);
				Game.Challenge (0).scoreTrophies = 3;
				Game.Challenge (1).name = "Renamed";
				GameDataHolder.instance.trainingLevels [0].scoreTrophies = 2;
				GameDataHolder.instance.tournamentLevels [0].scoreTrophies = 1;
				GameDataHolder.instance.shopItems [5].price = 3;
				GameDataHolder.instance.levelGroups [1].name = "Paris";
				// SaveData runs as a coroutine on MainLoader, and its writes must land before the
				// Save below puts them in the file.
				MainLoader.instance.StartCoroutine (GameDataHolder.instance.SaveData ());
				PlayerPrefs.SetString ("Text0", "Kick");
				PlayerPrefs.Save ();

				Game.Start (prefs);

				Assert.Empty (Host.Errors);
				Assert.Equal ("Kick", GameDataHolder.instance.GetText (0));
				Assert.Equal ("Renamed", Game.Challenge (1).GetName ());
				Assert.Equal (3, Game.Challenge (0).scoreTrophies);
				Assert.Equal (new object[] { 2, 1, 3, "Paris" }, new object[] { GameDataHolder.instance.trainingLevels [0].scoreTrophies,
					GameDataHolder.instance.tournamentLevels [0].scoreTrophies, GameDataHolder.instance.shopItems [5].price, GameDataHolder.instance.levelGroups [1].name });
				Game.RunUntilLoaded ();
				Game.OpenChallenges ();
				// The trophies set on challenge 0 raise the first category's progress from 0% to
				// 33%.
				Assert.Contains ("Progress: \\n33%", Host.Describe ());
				// The name item of the first category's second level: 3500, 4 ids for the category, 21 a level, then +15.
				Assert.Equal ("2 Renamed", UIItemsController.Instance.GetUIItem (3540).GetText ().GetTextMesh ().text);
			} finally {
				File.Delete (prefs);
			}
		}

		[Fact]
		public void CheckCupsSpreadsASavedGlobalScoreOverTheLevelsOnce () {
			Host.Reset ();
			string prefs = Path.GetTempFileName ();
			try {
				PlayerPrefs.SetInt ("globalScore", 8);
				// The score is written to the same file that the start below reads.
				Host.PrefsFile = prefs;
				PlayerPrefs.Save ();
				Game.Start (prefs);

				// The 8 trophies are spread in level order, at most 3 a level: 3 + 3 + 2 + 0.
				Assert.Equal (new[] { 3, 3, 2, 0 }, Enumerable.Range (0, 4).Select (i => Game.Challenge (i).scoreTrophies));

				// Once a level has its own trophy key, the start uses that value and does not
				// spread the global score again.
				PlayerPrefs.SetInt ("LevelTrophieschallengeLevel0", 1);
				PlayerPrefs.Save ();
				Game.Start (prefs);
				Assert.Equal (1, Game.Challenge (0).scoreTrophies);
			} finally {
				File.Delete (prefs);
			}
		}
	}
}
