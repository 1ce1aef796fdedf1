/*
 * Implements INotificationSetter for Android by passing each request on to AndroidNotifications.
 * The overloads all narrow to one Schedule call: the short forms fill in empty texts, the
 * string-id form parses the id, a single notification is scheduled with a repeat of 0, and
 * SetNotification(Notification) goes through the repeating form, so the notification's
 * repeatingInterval decides whether it repeats.
 */
using System;

namespace MIVEFEN.Notifications.Internal
{
	/// <summary>
	/// Schedules the notifications on the Android device.
	/// </summary>
	public class NotificationSetterAndroid : INotificationSetter
	{
		// NotificationMain counts its ids from 0.
		const int startNotifId = 0;

		public void Init () {
			// The device keeps the schedule itself: nothing to set up.
		}

		public int GetCurrentStartNotifId () {
			return startNotifId;
		}

		public string GetCurrentStartNotifIdString () {
			return startNotifId.ToString ();
		}

		public void SetRepeatingNotification (int id, DateTime timeToFire, long millisToRepeat) {
			SetRepeatingNotification (id, timeToFire, millisToRepeat, string.Empty, string.Empty, string.Empty);
		}

		public void SetRepeatingNotification (int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content) {
			AndroidNotifications.Schedule (id, timeToFire, millisToRepeat, status, title, content);
		}

		public void SetNotification (int id, DateTime timeToFire) {
			SetNotification (id, timeToFire, string.Empty, string.Empty, string.Empty);
		}

		public void SetNotification (int id, DateTime timeToFire, string status, string title, string content) {
			AndroidNotifications.Schedule (id, timeToFire, 0, status, title, content);
		}

		/// <summary>
		/// int.Parse throws when the id is not a whole number in text.
		/// </summary>
		public void SetNotification (string id, DateTime timeToFire, string status, string title, string content) {
			SetNotification (int.Parse (id), timeToFire, status, title, content);
		}

		/// <summary>
		/// Cancels each id in turn; an empty array cancels nothing.
		/// </summary>
		public void Remove (int[] id) {
			foreach (int i in id)
				AndroidNotifications.Cancel (i);
		}

		// CancelAll takes off the scheduled and the shown ones alike, whatever clearExisting says.
		public void RemoveAll (bool clearExisting = true) {
			AndroidNotifications.CancelAll ();
		}

		public void SetTileNotificationWP8 (string id, DateTime dateTime) {
			// Tiles belong to Windows Phone, so this call always throws here.
			throw new NotSupportedException ();
		}

		public void SetNotification (Notification notification) {
			SetRepeatingNotification (notification.id, notification.date, notification.repeatingInterval, notification.androidStatusTitle, notification.title, notification.message);
		}
	}
}
