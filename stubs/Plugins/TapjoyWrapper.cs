// Stand-in for the Tapjoy offer-wall SDK and the game's wrapper around it: the offer wall never connects.
using System.Collections;
using UnityEngine;

public class TapjoyEvent {
	public string eventName;

	public TapjoyEvent( string eventName ) {
		this.eventName = eventName;
	}
}

public class TapjoyWrapper {
	public enum TapjoyStatus { Wait, Success, Fail }

	static TapjoyWrapper _instance;
	public static TapjoyWrapper instance {
		get {
			if( _instance == null ) _instance = new TapjoyWrapper();
			return _instance;
		}
	}

	public TapjoyStatus GetConnectionStatus() {
		return TapjoyStatus.Fail;
	}

	public IEnumerator TapjoyBalanceHelper() {
		Debug.Log( "Tapjoy: not connected, no balance available" );
		yield break;
	}
}
