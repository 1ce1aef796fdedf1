/*
 * Routes notification scheduling through an INotificationSetter. NotificationsBase<T> is a generic
 * MonoBehaviour whose protected methods each pass their arguments to a single setter instance, and
 * that instance is fixed to the Android implementation when the component is constructed. The
 * setter's Init is reached only through InitInternal. The Obsolete overloads pass ids, times and
 * texts straight through, and the newer overload hands over one Notification object. The Wp8
 * setter implements the same interface, but every member throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using MIVEFEN.Notifications.Internal;
using UnityEngine;

namespace MIVEFEN.Notifications.Internal {
	/// <summary>
	/// Every member, Init included, throws NotSupportedException, so any caller that selects this
	/// setter fails on its first call.
	/// </summary>
	public class NotificationSetterWp8 : INotificationSetter
	{

		#region Implemented Methods

		public void Init()
		{
			throw new NotSupportedException();
		}

		public int GetCurrentStartNotifId()
		{
			throw new NotSupportedException();
		}

		public string GetCurrentStartNotifIdString()
		{
			throw new NotSupportedException();
		}

		public void SetRepeatingNotification (int id, DateTime timeToFire, long millisToRepeat)
		{
			throw new NotSupportedException();
		}

		public void SetRepeatingNotification (int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content)
		{
			throw new NotSupportedException();
		}

		public void SetNotification (int id, DateTime timeToFire)
		{
			throw new NotSupportedException();
		}

		public void SetNotification(int id, DateTime timeToFire, string status, string title, string content)
		{
			throw new NotSupportedException();
		}

		public void SetNotification(string id, DateTime timeToFire, string status, string title, string content)
		{
			throw new NotSupportedException();
		}

		public void Remove(int[] id)
		{
			throw new NotSupportedException();
		}

		public void RemoveAll(bool clearExisting = true)
		{
			throw new NotSupportedException();
		}

		public void SetTileNotificationWP8(string id, DateTime dateTime)
		{
			throw new NotSupportedException();
		}

		public void SetNotification(Notification notification)
		{
			throw new NotSupportedException();
		}
		#endregion
	}

	/// <summary>
	/// The self-referencing constraint gives each subclass its own closed generic type, and with it
	/// a separate copy of the static logTag.
	/// </summary>
	public abstract class NotificationsBase<T> : MonoBehaviour where T : NotificationsBase<T> {

		/// <summary>
		/// Every component instance gets a new Android setter. The field is private and nothing
		/// here reassigns it, so subclasses cannot change the backend.
		/// </summary>
		private INotificationSetter notif = new NotificationSetterAndroid();
		private static string logTag = "[NotificationsBase] ";

        protected void InitInternal() {
            notif.Init();
        }
        
        protected int GetCurrentStartNotifId() {
            return notif.GetCurrentStartNotifId();
        }
        
		/// <summary>
		/// Builds the text from the integer id rather than calling the setter's own string variant,
		/// so the two always agree; an id of 42 gives "42".
		/// </summary>
		protected string GetCurrentStartNotifIdString() {
			return GetCurrentStartNotifId().ToString();
		}

		protected void SetNotification(Notification notification) {
			notif.SetNotification(notification);
		}
				
        /// <summary>
        /// The Obsolete wrappers below pass their arguments unchanged to the matching setter
        /// overload.
        /// </summary>
        [Obsolete]
        protected void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat) {
			notif.SetRepeatingNotification(id, timeToFire, millisToRepeat);
		}

        [Obsolete]
        protected void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content) {
			notif.SetRepeatingNotification(id, timeToFire, millisToRepeat, status, title, content);
		}

        [Obsolete]
        protected void SetNotification(int id, DateTime timeToFire) {
			notif.SetNotification(id, timeToFire);
		}

        [Obsolete]
        protected void SetNotification(int id, DateTime timeToFire, string status, string title, string content) {
			notif.SetNotification(id, timeToFire, status, title, content);
		}

        [Obsolete]
        protected void SetNotification(string id, DateTime timeToFire, string status, string title, string content) {
			notif.SetNotification(id, timeToFire, status, title, content);
		}

        protected void Remove(int[] id) {
			foreach(var i in id) {
			}
			notif.Remove(id);
		}
        
        /// <summary>
        /// clearExisting defaults to true and is forwarded as is; what it does is decided by the
        /// setter.
        /// </summary>
        protected void RemoveAll(bool clearExisting = true) {
			notif.RemoveAll(clearExisting);
		}
        
		protected void SetTileNotificationWP8(string id, DateTime dateTime) {
			notif.SetTileNotificationWP8(id, dateTime);
		}

	}

}
