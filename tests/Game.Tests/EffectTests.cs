/*
 * Checks moving scenery and layout in the game scene and menus through the headless host. Each
 * test boots the game, advances time with Host.Run or Host.Frame, and reads transform poses, texts
 * and texture names. StartLevel goes from the loaded menu into the first level by calling the play
 * button's OnClick directly, then runs one frame so the level's objects exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
	public class EffectTests
	{
		/// <summary>
		/// Starts the first level with its play button in the menu's list; the level's objects start
		/// on the next frame.
		/// </summary>
		static void StartLevel () {
			Game.Start ();
			Game.RunUntilLoaded ();
			UIItemsController.Instance.GetUIItem (3508).GetTransform ().GetComponent<UIActionButton> ().OnClick ();
			Host.Frame ();
		}

		[Fact]
		public void ASpotlightSweepsSixtyDegreesEasingInAndOutInTenSecondsAndBack () {
			StartLevel ();
			Transform spot = GameObject.Find ("SpotlightLeft").transform;
			// At a quarter, a half, three quarters and the end of the sweep.
			foreach (float angle in new[] { 7.5f, 30, 52.5f, 60 }) {
				// Each step is a quarter of the ten-second sweep, and the angles fit a quadratic
				// ease in and out: 2 × 0.25² = 0.125 of 60 is 7.5°, and 1 − 2 × 0.25² = 0.875 of
				// 60 is 52.5°.
				Host.Run (2.5f);
				Assert.Equal (angle, Vector3.Angle (Vector3.down, spot.forward), 0.1f);
			}
			// A full ten seconds more brings the light back to straight down.
			Host.Run (10);
			Assert.Equal (0, Vector3.Angle (Vector3.down, spot.forward), 0.1f);
		}

		[Fact]
		public void TheTribuneFlashJumpsAmongItsGeneratedPointsFacingAwayFromTheCamera () {
			StartLevel ();
			Host.Run (1);
			tribuneFlashControl tribune = UnityEngine.Object.FindObjectOfType<tribuneFlashControl> ();
			HashSet<Vector3> seen = new HashSet<Vector3> ();
			for (int i = 0; i < 30; i++) {
				Host.Frame ();
				Assert.Contains (tribune.flashPlane.localPosition, tribune.flashPoints);
				seen.Add (tribune.flashPlane.localPosition);
			}
			// Every position seen is one of flashPoints, so ten distinct ones in thirty frames
			// means the flash moves among at least ten points.
			Assert.Equal (10, seen.Count);
			Assert.All (seen, p => Assert.True (Mathf.Abs (p.x) <= 20 && p.y >= 0 && p.y <= 10));
			Assert.True (tribune.flashPlane.rotation == Quaternion.LookRotation (tribune.transform.position - Camera.main.transform.position));
		}

		[Fact]
		public void TheShadowBlobFollowsTheFlyingBallFacingDown () {
			StartLevel ();
			Host.Run (1);
			Host.Swipe (540, 100, 540, 650, 0.3f);
			Host.Run (0.2f);
			Transform ball = GameObject.Find ("Ball").transform, blob = ball.Find ("ShadowBlob");
			Assert.True (ball.position.z > 1);
			Assert.Equal (0, Vector3.Distance (blob.position, ball.position + Vector3.up * 8.246965f), 0.001f);
			Assert.True (blob.forward == Vector3.down);
		}

		[Fact]
		public void TheTopBarsPageButtonsSpreadEvenlyAndTheShopsOuterTabsKeepToTheEdges () {
			Game.Start ();
			Game.RunUntilLoaded ();
			Assert.Equal (new[] { -339.5f, 0, 339.5f }, new[] { "PlayButton", "ShopButton", "PlayerButton" }.Select (b => GameObject.Find (b).transform.position.x));
			// Unequal margins: the first button starts at the left one and the last ends at the right one.
			PositionEvenly row = new GameObject ("Row").AddComponent<PositionEvenly> ();
			row.buttons = new[] { new GameObject ().transform, new GameObject ().transform };
			row.marginLeft = 100;
			row.marginRight = 300;
			Host.Frame ();
			// The expected centres sit 100 in from −539.5 and 300 in from 539.5: −539.5 + 100 =
			// −439.5 and 539.5 − 300 = 239.5.
			Assert.Equal (new[] { -439.5f, 239.5f }, row.buttons.Select (b => b.position.x));
			// The middle of the top bar's three buttons, the Shop button, at 540, 1720.
			Host.Tap (540, 1720);
			Host.Frame ();
			Assert.Equal (-370, GameObject.Find ("FreeTab").transform.position.x);
			Assert.Equal (370, GameObject.Find ("WaterTab").transform.position.x);
		}

		[Fact]
		public void ThePlayerPageOpensAtThePlayersFlag () {
			Game.Start ();
			Game.RunUntilLoaded ();
			PlayerDataHolder.instance.player.ChangeNationality (Nationalities.instance, ENationalityType.Japan);
			Host.Tap (880, 1720);	// the top bar's Player button
			Host.Run (0.5f);
			Assert.Equal (0, GameObject.Find ("Japan").transform.position.x, 0.01f);
		}

		[Fact]
		public void TheLoadingTextCyclesUpToTwoDotsEveryHalfSecond () {
			Game.Start ();
			TextMesh text = GameObject.Find ("LoadingEllipsis").GetComponent<TextMesh> ();
			List<string> shown = new List<string> { text.text };
			for (int i = 0; i < 60; i++) {
				Host.Frame ();
				// Only changes are recorded, so the five expected entries are four text changes
				// within the sixty frames, in order.
				if (text.text != shown.Last ())
					shown.Add (text.text);
			}
			Assert.Equal (new[] { "Loading", "Loading.", "Loading..", "Loading", "Loading." }, shown);
			Assert.StartsWith ("Loading ..", Loader.instance.loadingText.text);
		}

		[Fact]
		public void EachBallHasTheTextureAndIconThatTheHelpersIndexRuleReads () {
			Game.Start ();
			foreach (BallType b in Enum.GetValues (typeof(BallType))) {
				// Texture and icon names are the ball type's name in lower case, with ball_ and
				// icon_ball_ in front; every value of BallType is checked.
				Assert.Equal ("ball_" + b.ToString ().ToLower (), TextureHelper.GetBallTexture (b).name);
				Assert.Equal ("icon_ball_" + b.ToString ().ToLower (), TextureHelper.GetBallIcon (b).name);
			}
		}
	}
}
