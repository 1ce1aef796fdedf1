/*
 * Decides whether an app-rating window may open for a named trigger. Init first loads the
 * apprater_ parameters from ParameterManager, then downloads a remote JSON config. The download
 * replaces those values if it passes a required-key check; otherwise the local values are loaded
 * again. All state is static. The game registers callbacks that launch the window, report whether
 * the user has already rated or skipped too often, and report whether the window is ready. It also
 * registers named conditions that compare live game values with targets from the config.
 * ShowAppRater calls CanShowRaterForTrigger and, on Ok, marks the session, raises RaterWillOpen
 * and calls the launch callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MIVEFEN.LitJson;
using LitJson;
using MIVEFEN.ProjectPluginParameters;

namespace MIVEFEN.Rater.Controller {
    public class AppRaterController : MonoBehaviour {

        private const string Tag = "[AppRaterController] ";

        public static event Action RaterWillOpen;

        /// <summary>
        /// Maps a rating outcome to the analytics event loaded from the config. NotShown gives
        /// null, and any value not listed falls back to the Later event. Each event is itself null
        /// when its key was absent.
        /// </summary>
        public static AnalyticsEvent GetAnalyticsEventFor(RaterResult result) {
            switch(result) {
                case RaterResult.NotShown:
                    return null;

                case RaterResult.Later:
                    return analyticsEventLater;

                case RaterResult.Low:
                    return analyticsEventLow;

                case RaterResult.High:
                    return analyticsEventHigh;

                case RaterResult.CameBackAfterHigh:
                    return analyticsEventCameBackAfterHigh;

                default:
                    return analyticsEventLater;
            }
        }

        /// <summary>
        /// Null while a download is pending, true once a response arrived (even one later
        /// rejected), and false after a download failure.
        /// </summary>
        public static Nullable<bool> ConfigReceived {
            get {
                return configReceived;
            }
        }

        /// <summary>
        /// Local values load first so that the trigger, the enabled flag and the targets exist, and
        /// the cond keys are in requiredKeys, before any remote JSON is checked. The download URL
        /// also comes from the apprater_config_url value loaded here, unless a non-empty override
        /// was set.
        /// </summary>
        public static void Init() {
            LoadInitialValues();
            DownloadConfig();
        }

        /// <summary>
        /// The launch, already-rated and skipped-too-much callbacks are invoked without null checks
        /// when a trigger is evaluated or shown, so they must be set before then. Only the
        /// readiness getter may stay null.
        /// </summary>
        public static void SetRaterLaunchAction(Action raterLaunchAction) {
            AppRaterController.launchRaterWindow = raterLaunchAction;
        }

        public static void SetRaterHasRatedFunc(Func<bool> raterHasRatedFunc) {
            AppRaterController.alreadyRated = raterHasRatedFunc;
        }

        public static void SetRaterHasSkippedTooMuchTimes(Func<bool> skippedTooMuchFunc) {
            AppRaterController.skippedTooMuchTimes = skippedTooMuchFunc;
        }

        public static void SetRaterWindowReadinessGetter(Func<bool> readyFunc) {
            isRaterWindowReady = readyFunc;
        }

        /// <summary>
        /// A non-empty override replaces the config URL when DownloadConfig runs, so it has to be
        /// set before Init.
        /// </summary>
        public static void SetConfigUrlOverride(string urlOverride) {
            AppRaterController.jsonUrlOverride = urlOverride;
        }

        /// <summary>
        /// The target is read from targetValues on every evaluation and cast to bool, so the config
        /// value for conditionName must have been "true" or "false". A later config load changes
        /// the target without registering the condition again. Registering the same name again
        /// replaces the earlier condition.
        /// </summary>
        public static void SetCondition(string conditionName, Func<bool> conditionValueGetter, ConditionOperator comparisonOperator = ConditionOperator.GEqualThan) {
            if(!targetValues.ContainsKey(conditionName)) {
            }
            conditions[conditionName] = new Condition<bool>(() => (bool)targetValues[conditionName], conditionValueGetter, comparisonOperator);
        }

        /// <summary>
        /// Works like the bool overload, but the target is cast to int, so the config must hold
        /// integer text. For example, with "5" and the default GEqualThan, the condition holds once
        /// the game value is 5 or more.
        /// </summary>
        public static void SetCondition(string conditionName, Func<int> conditionValueGetter, ConditionOperator comparisonOperator = ConditionOperator.GEqualThan) {
            if (!targetValues.ContainsKey(conditionName)) {
            }
            conditions[conditionName] = new Condition<int>(() => (int)targetValues[conditionName], conditionValueGetter, comparisonOperator);
        }

        private static void DownloadConfig() {
            // Clearing both flags makes CanShowRaterForTrigger answer ConfigBeingDownloaded until
            // one of the two callbacks runs.
            configReceived = null;
            debugConfigValid = null;
            DownloadManager.GetText(new WWW(string.IsNullOrEmpty(jsonUrlOverride) ? jsonUrl : jsonUrlOverride), 
				(json) => SetConfig(json),
				(error) => ConfigDownloadFailure(error));
        }

        private static void LoadInitialValues() {
            // Only keys that start with apprater_ are taken from the local parameters.
            Dictionary<string, string> raterValues = ParameterManager.Instance.GetAll(key => key.StartsWith("apprater_"));
            LoadValues(raterValues);
        }

        /// <summary>
        /// Used by both the local load and the downloaded config. Every key containing _cond_
        /// becomes a required key for later downloads and a typed target: "true" and "false" become
        /// bool, integer text becomes int, and anything else stays a string. For example,
        /// "apprater_cond_game_counter": "3" stores the int 3.
        /// </summary>
        private static void LoadValues(Dictionary<string, string> vals) {
            foreach (var entry in vals) {
                if(entry.Key.Contains("_cond_")) {
                    if (!requiredKeys.Contains(entry.Key)) {
                        requiredKeys.Add(entry.Key);
                    }
                    if(entry.Value == "true" || entry.Value == "false") {
                        targetValues[entry.Key] = (entry.Value == "true") ? true : false;
                    }
                    else {
                        int temp;
                        if (Int32.TryParse(entry.Value, out temp)) {
                            targetValues[entry.Key] = temp;
                        }
                        else {
                            targetValues[entry.Key] = entry.Value;
                        }
                    }
                }
            }
            // All four of these keys are in requiredKeys, so a downloaded config only reaches this
            // point with them present and non-empty. For the local parameters, a missing key makes
            // the indexer throw KeyNotFoundException.
            currentConfigName = vals["apprater_config_id"];
            raterTrigger = vals["apprater_trigger"];
            jsonUrl = vals["apprater_config_url"];
            string raterEnabledStr = vals["apprater_enabled"];
			// Only "true" or "YES" enables the rater; any other text disables it.
			raterEnabled = raterEnabledStr == "true" || raterEnabledStr == "YES";

			// A missing or non-integer value leaves maxSkipsToDisable at 0.
			if(!vals.ContainsKey("apprater_not_now_never_show") || !int.TryParse(vals["apprater_not_now_never_show"], out maxSkipsToDisable)) {
				maxSkipsToDisable = 0;
			}

            LoadAnalyticsValues(vals);
        }

        /// <summary>
        /// Each event string is split on '|' into category and action, so "Rater|Later" gives
        /// category "Rater" and action "Later". An absent key leaves that event null.
        /// </summary>
        private static void LoadAnalyticsValues(Dictionary<string, string> vals) {
            analyticsEventLater = vals.ContainsKey("apprater_analytics_later") ? new AnalyticsEvent(vals["apprater_analytics_later"]) : null;
            analyticsEventLow = vals.ContainsKey("apprater_analytics_1-3") ? new AnalyticsEvent(vals["apprater_analytics_1-3"]) : null;
            analyticsEventHigh = vals.ContainsKey("apprater_analytics_4-5") ? new AnalyticsEvent(vals["apprater_analytics_4-5"]) : null;
            analyticsEventCameBackAfterHigh = vals.ContainsKey("apprater_analytics_back-4-5") ? new AnalyticsEvent(vals["apprater_analytics_back-4-5"]) : null;
        }

        public static bool ShowAppRater(string trigger) {
            if (CanShowRaterForTrigger(trigger) == RaterShowResult.Ok) {
                // Set before the event and the launch, so a second call in the same session
                // returns AlreadyShown even if launching throws.
                ShownInSession = true;
                if (RaterWillOpen != null) {
                    RaterWillOpen();
                }
                LaunchRater();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails names the result: download
        /// pending, already shown this session, disabled, trigger mismatch, already rated, skipped
        /// too often, window not ready, then conditions. A failed download (false) still passes the
        /// first check and uses the locally loaded values.
        /// </summary>
        public static RaterShowResult CanShowRaterForTrigger(string trigger) {
            if (configReceived == null) {
                return RaterShowResult.ConfigBeingDownloaded;
            }
            else {
                if (ShownInSession == true) {
                    return RaterShowResult.AlreadyShown;
                }
                if (raterEnabled == false) {
                    return RaterShowResult.IsNotEnabled;
                }
                if(trigger != raterTrigger) {
                    return RaterShowResult.InactiveTrigger;
                }
                if(alreadyRated()) {
                    return RaterShowResult.AlreadyRated;
                }
				if(skippedTooMuchTimes()) {
					return RaterShowResult.SkippedTooMuchTimes;
				}
                if(isRaterWindowReady != null) {
                    if(!isRaterWindowReady()) {
                        return RaterShowResult.WindowNotReady;
                    }
                }

                bool allConditionsOk= true;
                // Stops at the first unsatisfied condition; with no registered conditions the
                // result is Ok.
                foreach (var entry in conditions) {
                    if (!entry.Value.IsSatisfied()) {
                        allConditionsOk = false;
                        break;
                    }
                }
                if(allConditionsOk == true) {
                    return RaterShowResult.Ok;
                }
                else {
                    return RaterShowResult.ConditionsNotSatisfied;
                }
            }
        }

        /// <summary>
        /// configReceived becomes true even if the JSON is then rejected. Every required key must
        /// be present with a non-empty value; parse errors and missing values both reload the local
        /// values and set debugConfigValid to false. Cond keys from a downloaded config are added
        /// to requiredKeys and stay there for later checks.
        /// </summary>
        private static void SetConfig(string json) {
            configReceived = true;

            try {
                Dictionary<string, string> downloadedValues = JsonMapper.ToObject<Dictionary<string, string>>(json);

                foreach (string key in requiredKeys) {
                    if (downloadedValues.ContainsKey(key)) {
                        string valueForKey = downloadedValues[key];
                        if (string.IsNullOrEmpty(valueForKey)) {
                            throw new Exception("No value for required key in new config: " + key);
                        }
                    }
                    else {
                        throw new Exception("No required key in new config: " + key);
                    }
                }
                LoadValues(downloadedValues);
                debugConfigValid = true;
            }
            catch (Exception) {
                LoadInitialValues();
                debugConfigValid = false;
            }
        }
        
        private static void ConfigDownloadFailure(string error) {
            // Only this flag changes, so the locally loaded values stay in effect.
            configReceived = false;
        }

        private static void LaunchRater() {
            launchRaterWindow();
        }

        public static string GetDebugString() {
            string str = "";
            str += "Received config: " + (ConfigReceived != null ? "" + ConfigReceived : "-") + "\n";
            str += "Config valid: " + (debugConfigValid != null ? "" + debugConfigValid : "-") + "\n";
            str += "Config name: " + currentConfigName + "\n";
            str += "Condition count: " + conditions.Count + "\n";
            str += "Trigger: " + raterTrigger + "\n";
            foreach(var entry in conditions) {
                str += entry.Key + " => " + entry.Value.GetDebugString() + "\n";
            }
            return str;
        }

        public class AnalyticsEvent {
            public string category;
            public string action;

            /// <summary>
            /// The joined string needs at least one '|'; without one, values[1] throws
            /// IndexOutOfRangeException.
            /// </summary>
            public AnalyticsEvent(string joinedString) {
                string[] values = joinedString.Split('|');
                category = values[0];
                action = values[1];
            }

            public AnalyticsEvent(string category, string action) {
                this.category = category;
                this.action = action;
            }
        }

        /// <summary>
        /// Static, and nothing in this class resets it, so once the rater has shown, every later
        /// trigger in the process gets AlreadyShown.
        /// </summary>
        private static bool ShownInSession = false;
        
        private static string raterTrigger = string.Empty;
        private static string jsonUrl = string.Empty;
        private static string jsonUrlOverride = string.Empty;

        private static bool raterEnabled = true;

        private static string currentConfigName = string.Empty;

        private static Dictionary<string, ICondition> conditions = new Dictionary<string, ICondition>();
        /// <summary>
        /// Holds bool, int or string targets under their full config keys; the condition getters
        /// cast them on each evaluation.
        /// </summary>
        private static Dictionary<string, IComparable> targetValues = new Dictionary<string, IComparable>();

        /// <summary>
        /// Keys that every downloaded config must supply with non-empty values. LoadValues appends
        /// any further _cond_ keys it sees.
        /// </summary>
        private static List<string> requiredKeys = new List<string>() { "apprater_config_id", "apprater_cond_gamesession", "apprater_cond_game_counter",
            "apprater_cond_minimum_game_balance", "apprater_cond_minimum_win_in_row", "apprater_trigger", "apprater_enabled", "apprater_config_url",
            "apprater_link" };

        private static AnalyticsEvent analyticsEventLater;
        private static AnalyticsEvent analyticsEventLow;
        private static AnalyticsEvent analyticsEventHigh;
        private static AnalyticsEvent analyticsEventCameBackAfterHigh;

        private static Func<bool> isRaterWindowReady;
        private static Action launchRaterWindow;
        private static Func<bool> alreadyRated;
		private static Func<bool> skippedTooMuchTimes;

		public static int maxSkipsToDisable = 0;

        private static Nullable<bool> configReceived = null;
        public static Nullable<bool> debugConfigValid = null;
    }

    /// <summary>
    /// Compares a game value with a target value, fetching both from getters at evaluation time,
    /// using a comparison delegate built from the operator.
    /// </summary>
    public class Condition<T> : ICondition where T : struct, IComparable<T> {

        public Func<T> targetValueGetter;
        public Func<T> gameValueGetter;

        private ConditionOperator comparisonOperator = ConditionOperator.Equal;
        private Func<bool> conditionEvaluator;

        public Condition(Func<T> targetValueGetter, Func<T> gameValueGetter, ConditionOperator comparisonOperator) {
            this.targetValueGetter = targetValueGetter;
            this.gameValueGetter = gameValueGetter;
            this.comparisonOperator = comparisonOperator;
            CreateEvaluator();
        }

        public ConditionOperator ComparisonOperator {
            get {
                return comparisonOperator;
            }
            // Setting the operator rebuilds the delegate, so IsSatisfied uses the new comparison
            // straight away.
            set {
                comparisonOperator = value;
                CreateEvaluator();
            }
        }

        private void CreateEvaluator() {
            switch (comparisonOperator) {
                case ConditionOperator.Equal:
                    conditionEvaluator = () => {
                        return gameValueGetter().CompareTo(targetValueGetter()) == 0;
                    };
                    break;

                case ConditionOperator.NotEqual:
                    conditionEvaluator = () => {
                        return gameValueGetter().CompareTo(targetValueGetter()) != 0;
                    };
                    break;

                // LessThan and GreaterThan pass only when CompareTo returns exactly -1 or 1, which
                // is what the int and bool types used here return; for example, 2.CompareTo(5) is
                // -1.
                case ConditionOperator.LessThan:
                    conditionEvaluator = () => {
                        return gameValueGetter().CompareTo(targetValueGetter()) == -1;
                    };
                    break;

                case ConditionOperator.LEqualThan:
                    conditionEvaluator = () => {
                        return gameValueGetter().CompareTo(targetValueGetter()) <= 0;
                    };
                    break;

                case ConditionOperator.GreaterThan:
                    conditionEvaluator = () => {
                        return gameValueGetter().CompareTo(targetValueGetter()) == 1;
                    };
                    break;

                case ConditionOperator.GEqualThan:
                    conditionEvaluator = () => {
                        return gameValueGetter().CompareTo(targetValueGetter()) >= 0;
                    };
                    break;

                // An operator not listed leaves the previous delegate in place, or null on first
                // construction.
                default:
                    break;
            }
        }

        public bool IsSatisfied() {
            return conditionEvaluator();
        }

        public string GetDebugString() {
            // Produces text like "4 [GEqualThan] 3 = True". It calls IsSatisfied, so both getters
            // run again.
            return (gameValueGetter != null ? gameValueGetter().ToString() : "null") + " [" + comparisonOperator + "] " + (targetValueGetter != null ? targetValueGetter().ToString() : "null") + " = " + IsSatisfied();
        }
    }
}
