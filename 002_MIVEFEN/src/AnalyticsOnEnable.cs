using UnityEngine;

public class AnalyticsOnEnable : MonoBehaviour {
	public static bool dontSendFlag;
}
