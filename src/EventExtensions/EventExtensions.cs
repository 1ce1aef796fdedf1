namespace EventExtensions
{
	/// <summary>
	/// Raises an event only when it has listeners.
	/// </summary>
	public static class EventExtensions
	{
		public static void Fire (EventDelegate e) {
			if (e != null)
				e ();
		}

		public static void Fire<T> (EventDelegate<T> e, T param) {
			if (e != null)
				e (param);
		}
	}
}
