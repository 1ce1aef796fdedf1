// Stand-in for the MasterAudio sound plug-in: the audio device has no clips, so it records what plays
// and what stops; a sound that starts plays until it is stopped.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace DarkTonic.MasterAudio {
	public static class MasterAudio {
		public static List<string> History = new List<string>();
		static readonly HashSet<string> playing = new HashSet<string>();

		public static bool PlaySound( string sType, float volumePercentage = 1f ) {
			if( string.IsNullOrEmpty( sType ) ) return false;
			playing.Add( sType );
			Record( "play " + sType + " " + volumePercentage.ToString( CultureInfo.InvariantCulture ) );
			return true;
		}

		public static void StopAllOfSound( string sType ) {
			playing.Remove( sType );
			Record( "stop " + sType );
		}

		public static bool IsSoundGroupPlaying( string sType ) {
			return sType != null && playing.Contains( sType );
		}

		static void Record( string line ) {
			History.Add( line );
			Debug.Log( "MasterAudio: " + line );
		}
	}
}
