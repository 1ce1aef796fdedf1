/*
 * Drives the app rater in two ways. One path uses the built-in rating popup reached by finishing
 * challenges. The other uses a config downloaded from a small local HTTP server that the test
 * starts, pointed at through a URL override before start. Launch pumps frames until the download
 * is in, Tap turns an object's position into a screen tap, and each test saves prefs and restarts
 * to check that the choice is kept. The override is cleared in finally so later starts don't reach
 * a closed server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MIVEFEN.Rater;
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Example;
using UnityEngine;
using UnityStandIn;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	public class RatingTests
	{
		// Conditions a first session with one game meets; a single "later" stops the rater.
		static readonly string config = ("{'apprater_config_id':'served','apprater_cond_gamesession':'1','apprater_cond_game_counter':'1'," +
			"'apprater_cond_minimum_game_balance':'0','apprater_cond_minimum_win_in_row':'0','apprater_trigger':'show_apprater_1'," +
			"'apprater_enabled':'true','apprater_config_url':'none','apprater_link':'none','apprater_not_now_never_show':'0'," +
			"'apprater_analytics_later':'Rater|Later'}").Replace ('\'', '"');

		/// <summary>
		/// Answers every request with json, on a free loopback port.
		/// </summary>
		static HttpListener Serve (string json, out string url) {
			// Binding port 0 makes the system choose a free loopback port, which is read back and
			// released so the HttpListener can claim it.
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop ();
			HttpListener server = new HttpListener ();
			server.Prefixes.Add (url);
			server.Start ();
			// The background loop answers requests one at a time, each with the same body. It
			// keeps going until the caller disposes the returned listener.
			Task.Run (async () => {
				for (;;) {
					HttpListenerContext c = await server.GetContextAsync ();
					c.Response.OutputStream.Write (Encoding.UTF8.GetBytes (json));
					c.Response.Close ();
				}
			});
			return server;
		}

		// Frames keep pace with the clock until the download is through: its budget is 5 s of engine time.
		static void Launch (string prefs, string url) {
			Game.Start (prefs, () => AppRaterController.SetConfigUrlOverride (url));
			while (AppRaterController.ConfigReceived == null) {
				Thread.Sleep (30);
				Host.Frame ();
			}
		}

		static void Tap (Camera cam, string name) {
			// The object's world position, projected to pixels by the given camera, is where the
			// tap lands.
			Vector3 p = cam.WorldToScreenPoint (GameObject.Find (name).transform.position);
			Host.Tap (p.x, p.y);
		}

		static void FinishChallenge () {
			// One finished challenge counts for the rating manager and adds one to the global
			// score.
			RatingManager.IncrementChallengeCount ();
			PlayerDataHolder.instance.ChangeGlobalScores (1);
		}

		[Fact]
		public void TheRatePopupShowsAfterTwoChallengesAndARatingIsKept () {
			string prefs = Path.GetTempFileName ();
			try {
				Game.Start (prefs);
				FinishChallenge ();
				// One challenge is not enough, and the popup appears only after the second.
				Assert.Null (Object.FindObjectOfType<RatingPopup> ());
				FinishChallenge ();
				RatingPopup popup = Object.FindObjectOfType<RatingPopup> ();
				Tap (Camera.main, "RateButton");

				// Unity's overloaded == is true for a destroyed object, so tapping Rate closed the
				// popup.
				Assert.True (popup == null);
				Assert.Equal (new[] { "market://details?id=com.example.soccerscorethatgoal" }, Host.OpenedUrls);
				PlayerPrefs.Save ();
				// A restart on the same saved file must not offer the popup again after a rating,
				// even after two more challenges.
				Game.Start (prefs);
				FinishChallenge ();
				FinishChallenge ();
				Assert.Null (Object.FindObjectOfType<RatingPopup> ());
				Assert.Empty (Host.Errors);
			} finally {
				File.Delete (prefs);
			}
		}

		[Fact]
		public void ADownloadedConfigShowsTheRaterAfterALevelAndTooManyLatersStopIt () {
			string prefs = Path.GetTempFileName ();
			// The using block disposes the server after the try/finally, which ends its answer
			// loop.
			using (Serve (config, out string url))
			try {
				Launch (prefs, url);
				Assert.True (AppRaterController.debugConfigValid);
				Game.RunUntilLoaded ();
				// A counter of 1 meets the served apprater_cond_game_counter before scene 6 loads
				// and fires the trigger.
				SessionInfo.GameCounter = 1;
				Application.LoadLevel (6);
				Host.Run (0.1f);
				GameObject window = RaterExample.instance.raterWindow;
				Assert.True (window.activeSelf);
				Tap (GameObject.FindWithTag ("UICamera").GetComponent<Camera> (), "ButtonLater");
				Host.Run (1);
				Assert.False (window.activeSelf);
				Assert.True (MainMenuController.inputEnabled);
				// The served apprater_analytics_later value is logged exactly once, with an empty
				// field and 0 appended.
				Assert.Single (AnalGooglePlug.Events, "Rater|Later||0");
				PlayerPrefs.Save ();

				Launch (prefs, url);
				SessionInfo.GameCounter = 1;
				// The Later choice survives the saved prefs, so the same trigger now reports
				// SkippedTooMuchTimes.
				Assert.Equal (RaterShowResult.SkippedTooMuchTimes, StandardRater.Instance.GetDebugResultForTrigger ("show_apprater_1"));
				Assert.Empty (Host.Errors);
			} finally {
				AppRaterController.SetConfigUrlOverride (null);
				File.Delete (prefs);
			}
		}

		[Fact]
		public void AConfigMissingARequiredKeyLeavesTheBundledValues () {
			// Renaming apprater_link to link drops a required key, so the whole served config is
			// rejected.
			using (Serve (config.Replace ("apprater_link", "link"), out string url))
			try {
				Launch (null, url);
				SessionInfo.GameCounter = 1;
				Assert.False (AppRaterController.debugConfigValid);
				// The bundled config asks for two games, the served one for one.
				Assert.Equal (RaterShowResult.ConditionsNotSatisfied, StandardRater.Instance.GetDebugResultForTrigger ("show_apprater_1"));
			} finally {
				AppRaterController.SetConfigUrlOverride (null);
			}
		}
	}
}
