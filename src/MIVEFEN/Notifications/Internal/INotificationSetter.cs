/*
 * Contract for a notification scheduler. Init prepares it. Notifications are then scheduled once
 * or repeating, by int or string id, at a fire time, optionally with status, title and content.
 * They are removed later by ids or all at once.
 */
using System;

namespace MIVEFEN.Notifications.Internal
{
	public interface INotificationSetter
	{
		void Init();

		int GetCurrentStartNotifId();
		string GetCurrentStartNotifIdString();

		/// <summary>
		/// The repeat interval is given in milliseconds, after the first firing at timeToFire.
		/// </summary>
		void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat);
		void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content);
		
		void SetNotification(int id, DateTime timeToFire);
		void SetNotification(int id, DateTime timeToFire, string status, string title, string content);
		void SetNotification(string id, DateTime timeToFire, string status, string title, string content);
	
		void Remove(int[] id);
		void RemoveAll(bool clearExisting = true);
		
		void SetTileNotificationWP8(string id, DateTime dateTime);

		void SetNotification(global::Notification notification);

	}
}
