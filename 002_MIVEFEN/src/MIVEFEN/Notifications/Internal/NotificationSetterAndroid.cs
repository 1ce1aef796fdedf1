using System;

namespace MIVEFEN.Notifications.Internal
{
	/// <summary>
	/// Schedules the notifications on the Android device.
	/// </summary>
	public class NotificationSetterAndroid : INotificationSetter
	{
		public void Init () { throw new NotImplementedException ("see issue [E]"); }
		public int GetCurrentStartNotifId () { throw new NotImplementedException ("see issue [E]"); }
		public string GetCurrentStartNotifIdString () { throw new NotImplementedException ("see issue [E]"); }
		public void SetRepeatingNotification (int id, DateTime timeToFire, long millisToRepeat) { throw new NotImplementedException ("see issue [E]"); }
		public void SetRepeatingNotification (int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content) { throw new NotImplementedException ("see issue [E]"); }
		public void SetNotification (int id, DateTime timeToFire) { throw new NotImplementedException ("see issue [E]"); }
		public void SetNotification (int id, DateTime timeToFire, string status, string title, string content) { throw new NotImplementedException ("see issue [E]"); }
		public void SetNotification (string id, DateTime timeToFire, string status, string title, string content) { throw new NotImplementedException ("see issue [E]"); }
		public void Remove (int[] id) { throw new NotImplementedException ("see issue [E]"); }
		public void RemoveAll (bool clearExisting = true) { throw new NotImplementedException ("see issue [E]"); }
		public void SetTileNotificationWP8 (string id, DateTime dateTime) { throw new NotImplementedException ("see issue [E]"); }
		public void SetNotification (Notification notification) { throw new NotImplementedException ("see issue [E]"); }
	}
}
