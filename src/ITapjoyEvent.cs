/*
 * Callbacks for a Tapjoy event send: success with content availability, or failure with an error.
 */
using UnityEngine;

public interface ITapjoyEvent
{
	void SendEventSucceeded (TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	
	void SendEventFailed (TapjoyEvent tapjoyEvent, string error);
}
