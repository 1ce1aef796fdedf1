/*
 * Checks the challenge list's panels against the shared level data after a boot. The first test
 * sets points, a time lock and cup counts directly, redraws all panels once, then reads which
 * buttons show, the timer text, shaders, cup textures and category percentages. The second ends a
 * time lock by moving its end into the past. Each test starts with Game.Start, which resets the
 * engine and static state, so neither depends on the other.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ChallengeListTests
	{
		/// <summary>
		/// Reads activeSelf, so a button counts as shown by its own flag even though the list page
		/// itself is never opened in these tests.
		/// </summary>
		static bool Shown (UIItem item) {
			return item.GetTransform ().gameObject.activeSelf;
		}

		[Fact]
		public void PanelsShowEachLevelsLockTrophiesAndTheCategoryProgress () {
			Game.Start ();
			// Panel (c, l) takes three levels per category, so level 3 is Panel (1, 0) and level 4
			// is Panel (1, 1); four points open the levels that need 2 and 4.
			PlayerDataHolder.instance.globalScore = 4;
			Game.Challenge (0).TimeLockCheck (true);
			Game.Challenge (1).scoreTrophies = 2;
			Game.Challenge (3).scoreTrophies = 3;
			// Redraws the panels once, after all the data changes above, so each panel reflects
			// the points, lock and cups set here.
			MainLoader.instance.uiUpdater.challengeList.CheckAllPanels ();

			// Level 0 is locked by time: the water button and the timer show, the picture is grey.
			Assert.True (Game.Challenge (0).isLockedByTime);
			Assert.True (Shown (Game.Panel (0, 0).GetLevelButtonWater ()));
			Assert.False (Shown (Game.Panel (0, 0).GetLevelButtonPlay ()));
			Assert.Matches ("^Wait\n00h:0[45]m:[0-5][0-9]s$", Game.Panel (0, 0).GetLevelInfoTimer ().GetText ().GetTextMesh ().text);
			Assert.Equal ("ZensaZo/SimpleGrayscale", Game.Panel (0, 0).GetBCGImageItem ().GetTransform ().renderer.material.shader.name);
			// Levels 2 and 3 need 2 and 4 points: open to play. Level 4 needs 6: locked by score.
			Assert.True (Shown (Game.Panel (0, 2).GetLevelButtonPlay ()));
			Assert.True (Shown (Game.Panel (1, 0).GetLevelButtonPlay ()));
			Assert.True (Shown (Game.Panel (1, 1).GetLevelButtonVipCard ()));
			Assert.True (Shown (Game.Panel (1, 1).GetLevelInfoXP ()));
			Assert.Equal ("4", Game.Panel (1, 1).GetLevelButtonVipText ().GetText ().GetTextMesh ().text);
			Assert.Equal ("Unlit/Transparent", Game.Panel (1, 0).GetBCGImageItem ().GetTransform ().renderer.material.shader.name);
			// Cups fill from the first slot.
			Assert.Equal (new[] { "icon_cup_gold", "icon_cup_gold", "icon_cup_black" }, new[] {
				Game.Panel (0, 1).GetTrophies (0).GetTransform ().renderer.material.mainTexture.name,
				Game.Panel (0, 1).GetTrophies (1).GetTransform ().renderer.material.mainTexture.name,
				Game.Panel (0, 1).GetTrophies (2).GetTransform ().renderer.material.mainTexture.name });
			// Category progress: 2 of 9 cups is 22%, 3 of 9 is 33%, none is 0%.
			UIInfoCategory[] categories = MainLoader.instance.uiUpdater.challengeList.categoryItems.ToArray ();
			Assert.Equal (" Progress: \n22%", categories [0].GetThisUIItem ().GetTrophy ().GetText ().GetTextMesh ().text);
			Assert.Equal (" Progress: \n33%", categories [1].GetThisUIItem ().GetTrophy ().GetText ().GetTextMesh ().text);
			Assert.Equal (" Progress: \n0%", categories [2].GetThisUIItem ().GetTrophy ().GetText ().GetTextMesh ().text);
		}

		[Fact]
		public void ATimeLockEndsWhenItsWaitIsOver () {
			Game.Start ();
			Level l = Game.Challenge (0);
			l.TimeLockCheck (true);
			Assert.True (l.isLockedByTime);
			// One second in the past, in DateTime ticks, so a check that starts no new lock finds
			// the wait over.
			l.timeLockEnd = System.DateTime.Now.AddSeconds (-1).Ticks;
			l.TimeLockCheck (false);
			Assert.False (l.isLockedByTime);
			Assert.Equal (System.TimeSpan.Zero, l.span);
		}
	}
}
