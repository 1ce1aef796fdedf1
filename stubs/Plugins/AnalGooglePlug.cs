// Stand-in for the Google Analytics plug-in: the analytics service is not there, so each call is
// recorded as one line in Events and printed.
using System.Collections.Generic;
using UnityEngine;

public static class AnalGooglePlug {
	public static List<string> Events = new List<string>();

	public static void Init() {
		Record( "Init" );
	}

	public static void RegisterPlay() {
		Record( "RegisterPlay" );
	}

	public static void SendEventtoGoogle( string category, string action, string label, long value ) {
		Record( category + "|" + action + "|" + label + "|" + value );
	}

	public static void SendLevelsEndEvent( int levelID, int score ) {
		Record( "Levels_end|" + levelID + "|" + score );
	}

	static void Record( string line ) {
		Events.Add( line );
		Debug.Log( "Analytics: " + line );
	}
}
