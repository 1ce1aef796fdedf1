// Stand-in for the Unity player: boots scene 0, runs frames paced to the wall clock and reads one
// command a line (from the file given as argument, or standard input):
//   run SECONDS | tap X Y | swipe X1 Y1 X2 Y2 SECONDS | key NAME | show | quit
// Pixels count from the lower left of the 1080x1920 screen. PlayerPrefs live in PlayerPrefs.prefs
// in the current folder; quit saves them.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityStandIn;

namespace PlayerStandIn
{
	public static class Program
	{
		public static int Main (string[] args) {
			TextReader input = args.Length > 0 ? new StreamReader (args [0]) : Console.In;
			Host.RealTime = true;
			Host.LoadPrefs ("PlayerPrefs.prefs");
			Scenes.Register ();
			Host.Boot (0);
			string line;
			while (!Host.QuitRequested && (line = input.ReadLine ()) != null) {
				string[] w = line.Trim ().Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0 || w [0].StartsWith ("#"))
					continue;
				try {
					if (!Command (w))
						break;
				} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
					Console.WriteLine ("? " + line + " (" + e.Message + ")");
				}
			}
			PlayerPrefs.Save ();
			return 0;
		}

		static float F (string s) {
			return float.Parse (s, CultureInfo.InvariantCulture);
		}

		static bool Command (string[] w) {
			switch (w [0]) {
			case "run": Host.Run (F (w [1])); break;
			case "tap": Host.Tap (F (w [1]), F (w [2])); break;
			case "swipe": Host.Swipe (F (w [1]), F (w [2]), F (w [3]), F (w [4]), F (w [5])); break;
			case "key": Host.Key ((KeyCode)Enum.Parse (typeof(KeyCode), w [1], true)); break;
			case "show": Console.Write (Host.Describe ()); break;
			case "quit": return false;
			default: Console.WriteLine ("? " + w [0]); break;
			}
			return true;
		}
	}
}
