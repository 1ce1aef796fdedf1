/*
 * Decides when to offer the rate prompt. It keeps a launch counter and a rated flag in
 * PlayerPrefs, and per-session counters in static fields. Init must run before ShouldShow, since
 * it loads the flag and bumps the stored session count once per run. ShouldShow turns true after
 * enough challenges in the session, provided the prompt hasn't been shown this session and the
 * player hasn't rated.
 */
using UnityEngine;

	public static class RatingManager 
	{
		private const string prefsKeySessions = "RateSessions";
		private const string prefsKeyHasRated = "HasRated";
		private const string prefsKey4hTime   = "DontShow4";

		private const int firstSessionCountToShow = 2;
		private const int otherSessionsCountToShow = 2;

		private static bool initialized;
		private static bool hasShownThisSession;
		private static bool hasRated;

		private static int sessionChallengeCount;
		private static int sessionCount;

		public static event System.Action rate;

		public static void Init() {
			if( !initialized ) {
				sessionCount = PlayerPrefs.GetInt( prefsKeySessions, 0 );
				++sessionCount;
				PlayerPrefs.SetInt( prefsKeySessions, sessionCount );
				// Rate stores 1 and DontEverRate stores 2, so both read as rated. They only take
				// effect from the next run's Init, because hasRated is read only here.
				hasRated = PlayerPrefs.GetInt( prefsKeyHasRated, 0 ) >= 1;

				initialized = true;
			}
		}

		public static int GetSessionCount() {
			return sessionCount;
		}

		public static void test4th() {
			int callCount = PlayerPrefs.GetInt (prefsKey4hTime, 0);
			callCount++;
			PlayerPrefs.SetInt (prefsKey4hTime, callCount);

			// The stored call count persists across runs, so the fourth call ever, and every call
			// after it, disables the prompt.
			if (callCount > 3) {
				Debug.Log ("DontEverRate");
				DontEverRate ();
			}
		}

		public static bool ShouldShow() {
			// Both constants are 2, so first and later sessions need the same number of
			// challenges.
			int neededCount = sessionCount == 1 ? firstSessionCountToShow : otherSessionsCountToShow;
			return ( sessionChallengeCount >= neededCount && !hasShownThisSession && !hasRated );
		}

		public static void IncrementChallengeCount() {
			++sessionChallengeCount;
		}

		public static void HasShown() {
			hasShownThisSession = true;
		}

		public static void DontEverRate() {
			PlayerPrefs.SetInt( prefsKeyHasRated, 2 );
		}

		public static void Rate() {
			PlayerPrefs.SetInt( prefsKeyHasRated, 1 );
			Application.OpenURL("market://details?id=com.example.soccerscorethatgoal");
		}
	}
