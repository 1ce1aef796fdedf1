/*
 * Static counters shared across the app, with no logic of their own.
 */
using UnityEngine;

namespace MIVEFEN.Rater.Example
{
	public static class SessionInfo
	{
		public static int Session;
		public static int GameCounter;
		public static int GameBalance;
		public static int WonInARow;
	}
}
