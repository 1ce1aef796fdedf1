// Stand-in for the Android device's local notifications: keeps the scheduled notifications by id
// and removes them on cancel; nothing is ever shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AndroidNotifications {
	public class Scheduled {
		public int id;
		public DateTime time;
		public long repeatMillis;
		public string status, title, content;
	}

	public static Dictionary<int, Scheduled> Pending = new Dictionary<int, Scheduled>();

	public static void Schedule( int id, DateTime time, long repeatMillis, string status, string title, string content ) {
		Pending[ id ] = new Scheduled { id = id, time = time, repeatMillis = repeatMillis, status = status, title = title, content = content };
		Debug.Log( "Notification " + id + " scheduled at " + time.ToString( "yyyy-MM-dd HH:mm:ss" ) + " (repeat " + repeatMillis + " ms): " + title );
	}

	public static void Cancel( int id ) {
		Pending.Remove( id );
		Debug.Log( "Notification " + id + " cancelled" );
	}

	public static void CancelAll() {
		Pending.Clear();
		Debug.Log( "All notifications cancelled" );
	}
}
