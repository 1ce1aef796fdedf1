/*
 * A generic singleton base where T names the concrete rater, which Instance builds on first use
 * with new T(). A subclass's Init hands its counters and window callbacks to the protected Init,
 * which registers them with AppRaterController before calling AppRaterController.Init. Show
 * records whether a window opened. The three answer actions then go through Answer, which saves
 * the result in PlayerPrefs and reports analytics at most once per showing.
 */
using System;
using UnityEngine;
using MIVEFEN.Rater.Controller;
using MIVEFEN.ProjectPluginParameters;

namespace MIVEFEN.Rater.Standard
{
	/// <summary>
	/// Base of a rater: feeds the game's counters to AppRaterController and keeps the answers.
	/// </summary>
	public abstract class StandardRaterBase<T> where T : StandardRaterBase<T>, new()
	{
		const string answerKey = "AppRaterAnswer";
		const string skipsKey = "AppRaterSkips";

		static T instance;

		Action<string, string> analyticsAction;
		// A tap can reach the window twice (the menu's raycast and the button's click): one answer a showing.
		bool waitingForAnswer;

		public static T Instance {
			get {
				if (instance == null)
					instance = new T ();
				return instance;
			}
		}

		public abstract void Init ();

		protected void Init (Func<int> session, Func<int> gameCounter, Func<int> gameBalance, Func<int> wonInARow, Func<bool> canShowWindow, Action showWindow) {
			AppRaterController.SetCondition ("apprater_cond_gamesession", session);
			AppRaterController.SetCondition ("apprater_cond_game_counter", gameCounter);
			AppRaterController.SetCondition ("apprater_cond_minimum_game_balance", gameBalance);
			AppRaterController.SetCondition ("apprater_cond_minimum_win_in_row", wonInARow);
			AppRaterController.SetRaterWindowReadinessGetter (canShowWindow);
			AppRaterController.SetRaterLaunchAction (showWindow);
			// An absent key reads as 0, so the player counts as rated only once a saved answer
			// reaches the value of RaterResult.Low.
			AppRaterController.SetRaterHasRatedFunc (() => PlayerPrefs.GetInt (answerKey) >= (int)RaterResult.Low);
			// NoAction counts the skips; with a maximum of 3, the fourth skip disables the rater.
			AppRaterController.SetRaterHasSkippedTooMuchTimes (() => PlayerPrefs.GetInt (skipsKey) > AppRaterController.maxSkipsToDisable);
			AppRaterController.Init ();
		}

		protected void SetAnalyticsAction (Action<string, string> analyticsAction) {
			this.analyticsAction = analyticsAction;
		}

		public RaterShowResult GetDebugResultForTrigger (string trigger) {
			return AppRaterController.CanShowRaterForTrigger (trigger);
		}

		public void Show (string trigger) {
			waitingForAnswer = AppRaterController.ShowAppRater (trigger);
		}

		/// <summary>
		/// The skip is counted only when Answer accepts it, so a second tap on the same window adds
		/// nothing.
		/// </summary>
		public void NoAction () {
			if (Answer (RaterResult.Later))
				PlayerPrefs.SetInt (skipsKey, PlayerPrefs.GetInt (skipsKey) + 1);
		}

		public void LowAction () {
			Answer (RaterResult.Low);
		}

		public void HighAction () {
			// AppRaterController keeps no link, so the bundled one is opened.
			if (Answer (RaterResult.High))
				Application.OpenURL (ParameterManager.Instance.Get ("apprater_link"));
		}

		bool Answer (RaterResult result) {
			if (!waitingForAnswer)
				return false;
			waitingForAnswer = false;
			PlayerPrefs.SetInt (answerKey, (int)result);
			AppRaterController.AnalyticsEvent e = AppRaterController.GetAnalyticsEventFor (result);
			// Analytics go out only when the controller has an event for this result and a
			// subclass has called SetAnalyticsAction.
			if (e != null && analyticsAction != null)
				analyticsAction (e.category, e.action);
			return true;
		}
	}
}
