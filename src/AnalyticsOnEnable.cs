using UnityEngine;

/// <summary>
/// Reports each showing of its object, unless the action that showed it has already reported
/// (dontSendFlag, cleared here).
/// </summary>
public class AnalyticsOnEnable : MonoBehaviour {
	public static bool dontSendFlag;

	void OnEnable () {
		if (dontSendFlag)
			dontSendFlag = false;
		else
			AnalGooglePlug.SendEventtoGoogle ("Screen_shown", name, string.Empty, 0);
	}
}
