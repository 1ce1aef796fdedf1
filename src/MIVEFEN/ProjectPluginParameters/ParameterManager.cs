/*
 * Creates one shared ParameterManager on first access and loads a ParameterConfig from Unity
 * Resources in two steps. First a text asset supplies a platform string. That string is appended
 * to a prefix to name the JSON config asset. The typed getters then read string values from that
 * config and convert them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.ProjectPluginParameters {
    public class ParameterManager {

		public const string ResourceConfigPath = "project-plugin-params-config-";
		public const string ResourceCurrentPlatformPath = "project-plugin-params-current";

		private static ParameterManager instance;

        public ParameterConfig currentConfig;

        public ParameterManager() {
			// LoadConfig gives null when the config asset is absent.
			currentConfig = LoadConfig();
		}

		public static ParameterManager Instance {
			get {
				EnsureInstance();
				return instance;
			}
		}

		public static void EnsureInstance() {
			if(instance == null) {
				instance = new ParameterManager();
			}
		}

		public string Get(string key) {
			return currentConfig.Get(key);
		}

		public bool GetBool(string key) {
			string strValue = Get(key);
			// Only the exact strings "YES" and "true" count as true; "True", "yes" and "1" all
			// give false.
			return strValue == "YES" || strValue == "true";
		}

		public int GetInt(string key) {
			string strValue = Get(key);
			int ret = 0;
			// On failure TryParse sets ret to 0, so "12" gives 12 and "abc" gives 0.
			if(!Int32.TryParse(strValue, out ret)) {

			}
			return ret;
		}

        public Dictionary<string, string> GetAll(Predicate<string> predicate) {
            return currentConfig.GetAll(predicate);
        }

		private static string GetCurrentPlatformString() {
			TextAsset textAsset = Resources.Load<TextAsset>(ResourceCurrentPlatformPath);
			string res = string.Empty;
			// A missing asset tests false. The platform string then stays empty, and the config
			// path becomes the bare prefix.
			if(textAsset) {
				res = textAsset.text;
				// The text is copied out before the asset is unloaded.
				Resources.UnloadAsset(textAsset);
			} else { 
			}
			return res;
		}

        public static ParameterConfig LoadConfig() {
			string platformStr = GetCurrentPlatformString();
			// For platform text "android" this loads "project-plugin-params-config-android".
			TextAsset textAsset = Resources.Load<TextAsset>(ResourceConfigPath + platformStr);
			if(!textAsset) {
				return null;
			}

            ParameterConfig res = ParameterConfig.FromJson(textAsset.text);
			Resources.UnloadAsset(textAsset);
            return res;
        }
    }
}
