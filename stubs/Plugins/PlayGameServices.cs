// Stand-in for the Prime31 Play Game Services plug-in: the sign-in service signs in a local player
// (named after the machine's user), records unlocked achievements and prints them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	public class GPGPlayerInfo {
		public string playerId;
		public string name;

		public override string ToString() {
			return "GPGPlayerInfo: playerId=" + playerId + ", name=" + name;
		}
	}

	public static class GPGManager {
		public static event Action<string> authenticationSucceededEvent;
#pragma warning disable 0067 // no sign-in fails here; declared so the game can subscribe
		public static event Action<string> authenticationFailedEvent;
#pragma warning restore 0067
		public static event Action<GPGPlayerInfo, string> loadPlayerCompletedEvent;
		public static event Action userSignedOutEvent;

		internal static void SignedIn( GPGPlayerInfo info ) {
			if( authenticationSucceededEvent != null ) authenticationSucceededEvent( info.playerId );
			if( loadPlayerCompletedEvent != null ) loadPlayerCompletedEvent( info, null );
		}

		internal static void SignedOut() {
			if( userSignedOutEvent != null ) userSignedOutEvent();
		}
	}

	public static class PlayGameServices {
		public static List<string> UnlockedAchievements = new List<string>();
		static bool signedIn;

		/// <summary>
		/// Signs in at once with the machine's user name as both id and name, and raises the
		/// sign-in events before returning; the real plug-in signs in through Google Play services
		/// and reports the result later.
		/// </summary>
		public static void authenticate() {
			GPGPlayerInfo info = new GPGPlayerInfo { playerId = Environment.UserName, name = Environment.UserName };
			signedIn = true;
			Debug.Log( "PlayGameServices: signed in " + info.playerId );
			GPGManager.SignedIn( info );
		}

		public static bool isSignedIn() {
			return signedIn;
		}

		public static void signOut() {
			signedIn = false;
			Debug.Log( "PlayGameServices: signed out" );
			GPGManager.SignedOut();
		}

		public static void unlockAchievement( string achId, bool showsCompletionNotification ) {
			if( !UnlockedAchievements.Contains( achId ) ) UnlockedAchievements.Add( achId );
			Debug.Log( "PlayGameServices: achievement unlocked " + achId );
		}

		public static void showAchievements() {
			Debug.Log( "PlayGameServices: achievements unlocked: " + string.Join( ", ", UnlockedAchievements ) );
		}
	}

	public static class Utils {
		public static void logObject( object obj ) {
			Debug.Log( obj == null ? "null" : obj.ToString() );
		}
	}
}
