// Headless stand-in for the Unity engine: Application, Debug, PlayerPrefs, Resources and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityStandIn;

namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WP8Player = 20 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		internal static int level;
		public static int loadedLevel { get { return level; } }
		/// <summary>
		/// Fixed values: platform is always Android, isEditor always false and internetReachability
		/// always the local network, whatever machine runs this, where Unity reports the real
		/// device and connection.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string persistentDataPath {
			// A folder under the system temp directory, created on each read if it is missing,
			// where Unity gives a per-application folder on the device.
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin-persistent")).FullName; }
		}
		public static void LoadLevel(int index) { Engine.pendingLoads.Add((index, null)); }
		public static AsyncOperation LoadLevelAdditiveAsync(int index) {
			var op = new AsyncOperation();
			Engine.pendingLoads.Add((index, op));
			return op;
		}
		public static void Quit() { Host.QuitRequested = true; }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Console.WriteLine("OpenURL: " + url); }
	}

	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress jumps from 0 straight to 1 when isDone is set, where Unity reports the
		/// fractions in between.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
	}

	public static class Debug {
		/// <summary>
		/// Always true here, where Unity gives true only for development builds; DrawLine and
		/// DrawRay below draw nothing and the context arguments are ignored, where Unity draws the
		/// lines in the Scene view and links a message to its context object.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
		static string Text(object m) { return m == null ? "Null" : m.ToString(); }
		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + Text(message)); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Host.Errors.Add(Text(message)); Console.WriteLine("Error: " + Text(message)); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0, bool depthTest = true) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0, bool depthTest = true) { }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		// One key a line: type letter, tab, key, tab, value; backslash, tab and line breaks are escaped.
		public static void Save() {
			if (Host.PrefsFile == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values) {
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(kv.Value is int ? 'i' : kv.Value is float ? 'f' : 's').Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(v)).Append('\n');
			}
			File.WriteAllText(Host.PrefsFile, sb.ToString());
		}
		internal static void Load(string path) {
			values.Clear();
			foreach (string line in File.ReadAllText(path).Split('\n')) {
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string k = Unesc(p[1]), v = Unesc(p[2]);
				values[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}
		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	public static class Resources {
		static readonly string[] textExt = { ".txt", ".xml", ".json", ".bytes", ".csv" }, imageExt = { ".png", ".jpg", ".jpeg" };
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type) {
			path = path.Replace('\\', '/').Trim('/');
			if (Host.prefabs.TryGetValue(path, out Func<GameObject> build)) {
				if (!cache.TryGetValue("prefab:" + path, out Object p)) {
					Engine.prefabDepth++;
					try { p = build(); } finally { Engine.prefabDepth--; }
					cache["prefab:" + path] = p;
				}
				return type.IsInstanceOfType(p) ? p : null;
			}
			foreach (string file in Files(path)) {
				if (!cache.TryGetValue(file, out Object a)) {
					a = Read(file);
					if (a == null) continue;
					cache[file] = a;
				}
				if (type.IsInstanceOfType(a)) return a;
			}
			return null;
		}
		public static void UnloadAsset(Object asset) {
			foreach (string k in cache.Where(kv => kv.Value == (object)asset).Select(kv => kv.Key).ToList()) cache.Remove(k);
		}

		// Files whose path without extension matches, compared case-insensitively segment by segment.
		static IEnumerable<string> Files(string path) {
			string folder = Host.ResourcesFolder;
			if (folder == null || !Directory.Exists(folder)) yield break;
			string[] parts = path.Split('/');
			var dirs = new List<string> { folder };
			for (int i = 0; i < parts.Length - 1; i++)
				dirs = dirs.SelectMany(d => Directory.EnumerateDirectories(d).Where(s => Same(Path.GetFileName(s), parts[i]))).ToList();
			foreach (string d in dirs)
				foreach (string f in Directory.EnumerateFiles(d).OrderBy(f => f, StringComparer.Ordinal))
					if (Same(Path.GetFileNameWithoutExtension(f), parts[parts.Length - 1]) && !f.EndsWith(".meta")) yield return f;
		}
		static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

		static Object Read(string file) {
			string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
			if (textExt.Contains(ext)) {
				byte[] b = File.ReadAllBytes(file);
				return new TextAsset { name = name, bytes = b, text = Encoding.UTF8.GetString(b).TrimStart('\uFEFF') };
			}
			if (!imageExt.Contains(ext)) return null;
			(int w, int h) = ImageSize(File.ReadAllBytes(file));
			return new Texture2D(w, h) { name = name };
		}
		static (int, int) ImageSize(byte[] b) {
			int Be(int i, int n) { int v = 0; for (int k = 0; k < n; k++) v = v << 8 | b[i + k]; return v; }
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P') return (Be(16, 4), Be(20, 4));
			// JPEG: walk the segments to a start-of-frame marker.
			for (int i = 2; i + 9 < b.Length && b[i] == 0xFF;) {
				byte m = b[i + 1];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) return (Be(i + 7, 2), Be(i + 5, 2));
				i += 2 + Be(i + 2, 2);
			}
			return (0, 0);
		}
	}

	public sealed class WWW : IDisposable {
		static readonly HttpClient http = new HttpClient();
		readonly System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();
		volatile bool done;
		byte[] data;
		string err;
		public string url { get; private set; }
		public WWW(string url) {
			this.url = url;
			Task.Run(async () => {
				try {
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) data = File.ReadAllBytes(new Uri(url).LocalPath);
					else {
						using var resp = await http.GetAsync(url, cancel.Token);
						data = await resp.Content.ReadAsByteArrayAsync();
						if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				} catch (Exception e) { err = e.Message; }
				done = true;
			});
		}
		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public byte[] bytes { get { return done ? data ?? new byte[0] : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		public void Dispose() { cancel.Cancel(); }
	}
}
