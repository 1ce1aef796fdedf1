using System;
using System.Diagnostics;
using PlayerStandIn;
using UnityEngine;
using UnityStandIn;

namespace Game.Tests
{
	/// <summary>
	/// Starts the game the way the Player does, on a fresh engine.
	/// </summary>
	static class Game
	{
		/// <summary>
		/// Boots scene 0 and runs until MainLoader's Start is through (the menu scene is loaded).
		/// prefs, when given, is the PlayerPrefs file of an earlier launch.
		/// </summary>
		public static void Start (string prefs = null) {
			Host.Reset ();
			if (prefs != null)
				Host.LoadPrefs (prefs);
			Scenes.Register ();
			Host.Boot (0);
			Host.Run (1);
		}

		/// <summary>
		/// Runs frames until the entry ad wait (six seconds of wall clock) has let the loader finish.
		/// </summary>
		public static void RunUntilLoaded () {
			Stopwatch clock = Stopwatch.StartNew ();
			while (Loader.instance.screen.activeSelf && clock.Elapsed < TimeSpan.FromSeconds (15))
				Host.Run (0.5f);
		}

		public static Level Challenge (int id) {
			return GameDataHolder.instance.challengeLevels [id];
		}
	}
}
