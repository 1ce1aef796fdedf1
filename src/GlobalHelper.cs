using System;
using UnityEngine;

public static class GlobalHelper {

	/// <summary>
	/// Seconds as "00h:00m:00s".
	/// </summary>
	public static string ConvertFlotToTime (float seconds) {
		TimeSpan t = TimeSpan.FromSeconds (Mathf.Max (0, seconds));
		return string.Format ("{0:00}h:{1:00}m:{2:00}s", (int)t.TotalHours, t.Minutes, t.Seconds);
	}

	/// <summary>
	/// The point halfway from a to b; with useAmount, the point amount of the way instead.
	/// </summary>
	public static Vector3 GetMiddleVector (Vector3 a, Vector3 b, bool useAmount, float amount) {
		return Vector3.Lerp (a, b, useAmount ? amount : 0.5f);
	}

	/// <summary>
	/// From b by c over d: speeds up through the first half, slows down through the second.
	/// </summary>
	public static float QuadEaseInOut (float t, float b, float c, float d) {
		t /= d / 2;
		if (t < 1)
			return c / 2 * t * t + b;
		t--;
		return -c / 2 * (t * (t - 2) - 1) + b;
	}
}
