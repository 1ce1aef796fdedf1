using System;
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
	/// <summary>
	/// Base of a rater: feeds the game's counters to AppRaterController and keeps the answers.
	/// </summary>
	public abstract class StandardRaterBase<T> where T : StandardRaterBase<T>, new()
	{
		static T instance;

		public static T Instance {
			get {
				if (instance == null)
					instance = new T ();
				return instance;
			}
		}

		public abstract void Init ();

		protected void Init (Func<int> session, Func<int> gameCounter, Func<int> gameBalance, Func<int> wonInARow, Func<bool> canShowWindow, Action showWindow) {
			throw new NotImplementedException ("see issue [E]");
		}

		protected void SetAnalyticsAction (Action<string, string> analyticsAction) {
			throw new NotImplementedException ("see issue [E]");
		}

		public RaterShowResult GetDebugResultForTrigger (string trigger) {
			throw new NotImplementedException ("see issue [E]");
		}

		public void Show (string trigger) { throw new NotImplementedException ("see issue [E]"); }
		public void NoAction () { throw new NotImplementedException ("see issue [E]"); }
		public void LowAction () { throw new NotImplementedException ("see issue [E]"); }
		public void HighAction () { throw new NotImplementedException ("see issue [E]"); }
	}
}
