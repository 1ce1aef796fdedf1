// Headless stand-in for the Unity engine: the host driver that plays Unity's part (scenes, prefabs, frames, input, screen dump) for the Player and the tests.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

namespace UnityStandIn {
	public static class Host {
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested, RealTime;
		public static string PrefsFile;
		static string resources;
		static readonly List<(int kind, Vector3 pos)> mouseQueue = new List<(int, Vector3)>();
		static readonly List<KeyCode> keyQueue = new List<KeyCode>();
		static readonly Stopwatch clock = new Stopwatch();
		static long pacedFrames;

		public static void RegisterPrefab(string path, Func<GameObject> build) {
			path = path.Replace('\\', '/').Trim('/');
			prefabs[path] = build;
			Resources.cache.Remove("prefab:" + path);
		}

		// Defaults to the first Resources folder found walking up from the program and from the current directory.
		public static string ResourcesFolder {
			get {
				if (resources != null) return resources;
				foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
					for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
						string p = Path.Combine(d.FullName, "Resources");
						if (Directory.Exists(p)) return resources = p;
					}
				return null;
			}
			set { resources = value; foreach (string k in Resources.cache.Keys.Where(k => !k.StartsWith("prefab:")).ToList()) Resources.cache.Remove(k); }
		}

		public static void LoadPrefs(string path) {
			PrefsFile = path;
			if (File.Exists(path)) PlayerPrefs.Load(path);
		}
		public static void SetScreen(int width, int height) { Screen.w = width; Screen.h = height; }

		public static void Boot(int scene = 0) { Engine.LoadNow(scene, null); }

		public static void Frame() {
			if (RealTime) {
				if (!clock.IsRunning) { clock.Restart(); pacedFrames = 0; }
				long ahead = (long)(++pacedFrames * 1000 / 30.0) - clock.ElapsedMilliseconds;
				if (ahead > 0) Thread.Sleep((int)ahead);
			} else clock.Reset();
			Time.frame++;
			ApplyInput();
			Engine.StartPhase();
			Engine.UpdatePhase("Update");
			Engine.CoroutinePhase();
			Engine.InvokePhase();
			Engine.UpdatePhase("LateUpdate");
			Engine.MousePhase();
			Engine.EndOfFramePhase();
			Engine.DestroyPhase();
			Engine.LoadPhase();
			// Time.time advances by the fixed 1/30 s step times timeScale, and
			// realtimeSinceStartup by the unscaled step, even while RealTime pacing sleeps. Unity
			// measures both from the real elapsed time.
			Time.t += Time.deltaTime;
			Time.real += Time.Step;
		}
		static void ApplyInput() {
			Input.down = Input.up = false;
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			foreach (var (kind, pos) in mouseQueue) {
				Input.mouse = pos;
				if (kind == 1) { Input.held = true; Input.down = true; }
				if (kind == 2) { Input.held = false; Input.up = true; }
			}
			mouseQueue.Clear();
			foreach (KeyCode k in Input.keys.ToList()) if (!keyQueue.Contains(k)) { Input.keys.Remove(k); Input.keysUp.Add(k); }
			foreach (KeyCode k in keyQueue) if (Input.keys.Add(k)) Input.keysDown.Add(k);
			keyQueue.Clear();
		}

		public static void Run(float seconds) { for (int i = (int)Math.Round(seconds * 30); i > 0; i--) Frame(); }
		public static void MouseDown(float x, float y) { mouseQueue.Add((1, new Vector3(x, y, 0))); }
		public static void MouseMove(float x, float y) { mouseQueue.Add((0, new Vector3(x, y, 0))); }
		public static void MouseUp(float x, float y) { mouseQueue.Add((2, new Vector3(x, y, 0))); }
		public static void Tap(float x, float y) { MouseDown(x, y); Frame(); MouseUp(x, y); Frame(); }
		public static void Swipe(float x1, float y1, float x2, float y2, float seconds) {
			int n = Math.Max(1, (int)Math.Round(seconds * 30));
			MouseDown(x1, y1);
			Frame();
			for (int i = 1; i < n; i++) { MouseMove(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n); Frame(); }
			MouseUp(x2, y2);
			Frame();
		}
		// The key is held for one frame and released on the next.
		public static void Key(KeyCode key) { keyQueue.Add(key); Frame(); Frame(); }

		// Scene and prefab registrations and ResourcesFolder are kept; everything loaded or running is dropped.
		public static void Reset() {
			Engine.Reset();
			Resources.cache.Clear();
			PlayerPrefs.values.Clear();
			PrefsFile = null;
			mouseQueue.Clear(); keyQueue.Clear(); Input.Clear();
			Time.t = Time.real = 0; Time.frame = 0; Time.timeScale = 1;
			Screen.w = 1080; Screen.h = 1920; Screen.sleepTimeout = SleepTimeout.SystemSetting; Screen.orientation = ScreenOrientation.Portrait;
			Errors.Clear(); OpenedUrls.Clear(); QuitRequested = false;
			Application.level = 0;
			UnityEngine.Random.rng = new System.Random(0);
			clock.Reset();
		}

		public static string Describe() {
			var sb = new StringBuilder("scene " + Application.loadedLevel + "\n");
			foreach (GameObject g in Engine.Hierarchy(false)) {
				string path = g.name;
				for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
				sb.Append(path);
				TextMesh tm = g.GetComponent<TextMesh>();
				if (tm != null) sb.Append(" \"").Append((tm.text ?? "").Replace("\n", "\\n")).Append('"');
				Material m = g.GetComponents<Renderer>().FirstOrDefault(r => r.enabled)?.sharedMaterial;
				if (m != null && m.mainTexture != null) sb.Append(" tex=").Append(m.mainTexture.name);
				if (m != null && m.shader != null) sb.Append(" shader=").Append(m.shader.name);
				if (g.GetComponents<Collider>().Any(c => c.enabled)) sb.Append(" [collider]");
				sb.Append('\n');
			}
			return sb.ToString();
		}
	}
}
