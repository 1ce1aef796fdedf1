using UnityEngine;

public static class ScreenHelper {

	/// <summary>
	/// The game is played in portrait only.
	/// </summary>
	public static void SetupOrientation () {
		Screen.orientation = ScreenOrientation.Portrait;
	}
}
