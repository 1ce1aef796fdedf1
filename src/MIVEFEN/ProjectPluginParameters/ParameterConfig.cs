/*
 * Holds a flat table of string parameters and maps it to and from JSON with LitJson's JsonMapper.
 * FromJson fills the public parameters field, and ToJson writes it back pretty-printed. Get,
 * GetAll and GetDebugString all read that same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MIVEFEN.LitJson;
using LitJson;

namespace MIVEFEN.ProjectPluginParameters {

	[Serializable]
    public class ParameterConfig {
		public Dictionary<string, string> parameters = new Dictionary<string, string>(); 

        public ParameterConfig() {
        }

		public string Get(string key) {
			if(!parameters.ContainsKey(key)) {
			}
			// A missing key makes the dictionary indexer throw KeyNotFoundException.
			return parameters[key];
		}

        /// <summary>
        /// Copies only the entries whose key passes the predicate into a new dictionary. A null
        /// predicate gives an empty result, not every entry.
        /// </summary>
        public Dictionary<string, string> GetAll(Predicate<string> predicate) {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            if (predicate != null) {
                foreach (KeyValuePair<string, string> entry in this.parameters) {
                    if (predicate(entry.Key)) {
                        ret[entry.Key] = entry.Value;
                    }
                }
            }

            return ret;
        }

		/// <summary>
		/// Keeps the caller's dictionary reference itself, so later changes the caller makes to it
		/// show up here.
		/// </summary>
		public void SetParams(Dictionary<string, string> parameters) {
			this.parameters = parameters;
		} 

		public string GetDebugString() {
			StringBuilder sb = new StringBuilder();
			foreach(KeyValuePair<string, string> entry in parameters) {
				// Writes one line per entry: a tab, then text such as "apprater_enabled: true",
				// then a newline.
				sb.Append("\t").Append(entry.Key).Append(": ").Append(entry.Value).AppendLine();
			}
			return sb.ToString();
		}

		public static ParameterConfig FromJson(string text) {
			return JsonMapper.ToObject<ParameterConfig>(text);
		}

        public string ToJson() {
            StringBuilder stringBuilder = new StringBuilder();
            JsonWriter writer = new JsonWriter(stringBuilder);
            writer.PrettyPrint = true;
            JsonMapper.ToJson(this, writer);
            return stringBuilder.ToString();
        }
    }
}
