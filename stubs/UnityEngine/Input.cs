// Headless stand-in for the Unity engine: input (fed by UnityStandIn.Host), time, screen and the pointer-click event interface.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static Vector3 mouse;
		internal static bool held;
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 can ever read as pressed here, while Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? held : keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 ? down : keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 ? up : keysUp.Contains(key); }
		public static bool anyKeyDown { get { return down || keysDown.Count > 0; } }
		/// <summary>
		/// This is always 0, since the host feeds only mouse input. Unity reports the touches
		/// currently on the screen.
		/// </summary>
		public static int touchCount { get { return 0; } }
		internal static void Clear() { mouse = Vector3.zero; held = down = up = false; keys.Clear(); keysDown.Clear(); keysUp.Clear(); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode {
		None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Menu = 319, Mouse0 = 323
	}

	public static class Time {
		internal const float Step = 1f / 30;
		internal static double t, real;
		internal static int frame;
		public static float timeScale = 1;
		public static float deltaTime { get { return Step * timeScale; } }
		public static float time { get { return (float)t; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get { return frame; } }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen {
		internal static int w = 1080, h = 1920;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}
}

namespace UnityEngine.EventSystems {
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public class PointerEventData {
		public Vector2 position, pressPosition;
		public int clickCount;
	}
}
