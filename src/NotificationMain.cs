/*
 * Schedules local re-engagement notifications through the NotificationsBase base class. Init
 * prepares the base and clears notifications with RemoveAll. It then schedules two one-off
 * reminders, one and two weeks out, and four weekly repeating reminders, all at 17:00 local time.
 * Ids come from currentNotifId, which starts at 0 for each component and increments with every
 * notification, so the first Init uses ids 0 to 5 and a second Init continues from 6.
 */
using UnityEngine;
using System;
using MIVEFEN.Notifications.Internal;

/// <summary>
/// Persistent notification scheduler. Awake runs Init, so every launch clears pending notifications
/// and schedules the reminders again, from now.
/// </summary>
public class NotificationMain : NotificationsBase<NotificationMain> {

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so AskedForNotifs reads false until it is
	/// first set.
	/// </summary>
	const string iOSAskedForNotifsPrefsKey = "iOSAskedForNotifs";
	int currentNotifId = 0;

	readonly String AndroidStatusString = "It's been a while";

	void Awake() {
		// The object is kept across scene loads, so Awake, and with it Init, runs only for this
		// object's own creation.
		DontDestroyOnLoad( this );

		Init();
	}

	public void Init() {
		InitInternal();

		// RemoveAll runs before AskForNotifs, which schedules the reminders again.
		ClearAll();
		AskForNotifs();
	}

	public void ClearAll() {
		RemoveAll( true );
	}

	public bool AskedForNotifs {
		get { return PlayerPrefs.GetInt( iOSAskedForNotifsPrefsKey ) == 1; }
		set { PlayerPrefs.SetInt( iOSAskedForNotifsPrefsKey, value ? 1 : 0 ); }
	}

	public void AskForNotifs() {
		if( !AskedForNotifs ) {
			// The flag only records that asking happened. Reminders are scheduled whether or not
			// it was already set.
			AskedForNotifs = true;
		}
		SetReminderNotifs();
		SetStandardReminderNotifs();
	}

	void SetReminderNotifs() {
		string title = "We haven't seen you for a while.";
		string text = "Stop dreaming start winning!";
		int hour = 17;

		DateTime weekFromNow = DateTime.Now.AddDays( 7 );
		// This yields 17:00 on the date seven days ahead. For example, Tuesday 09:30 becomes next
		// Tuesday 09:30 plus 7:30, which is 17:00. Tuesday 20:00 becomes next Tuesday 20:00 minus
		// 3:00, which is also 17:00.
		DateTime firstAvailableNotifDate = weekFromNow.Add( new TimeSpan( hour, 0, 0 ) - weekFromNow.TimeOfDay );
		CreateNotification( firstAvailableNotifDate, title, text );
		CreateNotification( firstAvailableNotifDate.AddDays( 7 ), title, text );
	}

	void SetStandardReminderNotifs() {
		string title = "Long time no see!";
		string text = "Play now!";
		int hour = 17;
		DayOfWeek[] days = new DayOfWeek[] { DayOfWeek.Wednesday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
		foreach( DayOfWeek day in days ) {
			DateTime notifDate = NearestDay( day, hour );
			TimeSpan diff = notifDate - DateTime.Now;
			// Slots fewer than 4 hours away, including ones already past today, move a week later.
			// For example, on Wednesday at 14:00 the Wednesday 17:00 slot is 3 hours away, so it
			// becomes next Wednesday.
			if( diff.TotalHours < 4 ) {
				notifDate = notifDate.AddDays( 7 );
			}
			CreateRepeatingNotification( notifDate, title, text, currentNotifId++ );
		}
	}

	public void CreateNotification( DateTime date, string title, string message ) {
		CreateNotification( date, title, message, currentNotifId++ );
	}

	public void CreateNotification( DateTime date, string title, string message, int id ) {
		Notification n = new Notification( id: id,
		                                   ticker:             String.Empty,
		                                   date:               date,
		                                   repeatingInterval:  0,
		                                   androidStatusTitle: AndroidStatusString,
		                                   title:              title,
		                                   message:            message );
		SetNotification( n );
	}
	/// <summary>
	/// Same as CreateNotification except for the non-zero repeatingInterval. The id defaults to 0,
	/// so callers pass one explicitly to avoid clashes.
	/// </summary>
	void CreateRepeatingNotification( DateTime date, string title, string message, int id = 0 ) {
		Notification n = new Notification( id: id,
		                                   ticker:            String.Empty,
		                                   date:              date,
		                                   repeatingInterval: 604800000L,
		                                   androidStatusTitle: AndroidStatusString,
		                                   title:             title,
		                                   message:           message );
		SetNotification( n );
	}
	DateTime NearestDay( DayOfWeek dayOfWeek, int hour ) {
		DateTime now = DateTime.Now;
		// The result is the days ahead, from 0 to 6, and 0 means today. For example, a Friday
		// target (5) from a Wednesday (3) gives (5-3+7)%7 = 2, and a Monday target (1) from a
		// Friday (5) gives 3.
		int daysDiff = ( ( int )dayOfWeek - ( int )now.DayOfWeek + 7 ) % 7;
		DateTime result = now.AddDays( daysDiff );
		// The time is replaced by the given hour, and Kind is kept so that subtracting
		// DateTime.Now in the caller compares like with like.
		return new DateTime( result.Year, result.Month, result.Day, hour, 0, 0, 0, result.Kind );
	}
}
