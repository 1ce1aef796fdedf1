/*
 * Adapts StandardRaterBase to this game. Init passes getters for the session, game counter,
 * balance and win streak from SessionInfo, plus a readiness check and a window opener, then routes
 * analytics events to AnalGooglePlug.SendEventtoGoogle. Readiness depends on RaterExample having
 * published its instance and window.
 */
namespace MIVEFEN.Rater.Example {

    using MIVEFEN.Rater.Controller;
    using MIVEFEN.Rater.Standard;
    using UnityEngine;


    // *** Custom place to show Rate Window - CanShowRaterWindow and ShowRaterWindow functions below
    public class StandardRater : StandardRaterBase<StandardRater>
    {

        public override void Init()
        {
            // Each lambda reads SessionInfo when it is invoked, so the values are current at
            // evaluation time, not fixed at Init.
            Init(
                () => SessionInfo.Session,
                () => SessionInfo.GameCounter,
                () => SessionInfo.GameBalance,
                () => SessionInfo.WonInARow,
                () => CanShowRaterWindow(),
                () => ShowRaterWindow()
            );
            SetAnalyticsAction((category, action) => ReportToAnalytics(category, action));
        }

        private bool CanShowRaterWindow()
        {
            return RaterExample.instance != null && RaterExample.instance.raterWindow != null;
        }

        private void ShowRaterWindow()
        {
            // Activating the window enables RaterWindow, which then subscribes to the button
            // events in OnEnable.
            RaterExample.instance.raterWindow.SetActive(true);
        }

        private void ReportToAnalytics(string category, string action)
        {
            // Every rater event is sent with an empty label and a value of zero.
            AnalGooglePlug.SendEventtoGoogle(category, action, string.Empty, 0);
        }

    }

}
