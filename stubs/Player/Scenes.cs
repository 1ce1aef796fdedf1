// Stand-in for the Unity player's scenes: builds the GameObjects, components and inspector
// references that Unity would load from the game's scenes. No game logic lives here.
using UnityEngine;
using UnityStandIn;

namespace PlayerStandIn
{
	public static class Scenes
	{
		public static void Register () {
			Host.Scenes [0] = LoaderScene;
			Host.Scenes [6] = MenuScene;
		}

		/// <summary>
		/// Scene 0: the loading screen, then the start-up objects (whose Awake uses the loader).
		/// </summary>
		static void LoaderScene () {
			Loader loader = new GameObject ("Loader").AddComponent<Loader> ();
			loader.screen = new GameObject ("LoadingScreen");
			loader.screen.transform.parent = loader.transform;
			GameObject text = new GameObject ("LoadingText");
			text.transform.parent = loader.screen.transform;
			loader.loadingText = text.AddComponent<TextMesh> ();

			GameObject main = new GameObject ("MainLoader");
			main.AddComponent<MainLoader> ();
			main.AddComponent<Nationalities> ();
		}

		/// <summary>
		/// Scene 6: the menu. Its UI camera sees the UI items' space, 1 unit a pixel.
		/// </summary>
		static void MenuScene () {
			Camera ui = NewCamera ("UICamera", "UICamera", true);
			ui.transform.position = new Vector3 (Screen.width / 2f, Screen.height / 2f, -100);
			ui.orthographicSize = Screen.height / 2f;
			NewCamera ("PopupCamera", "PopupCamera", true).orthographicSize = Screen.height / 2f;
			NewCamera ("MainCamera", "MainCamera", false).transform.position = new Vector3 (0, 1, -10);
		}

		static Camera NewCamera (string name, string tag, bool orthographic) {
			GameObject go = new GameObject (name);
			go.tag = tag;
			Camera cam = go.AddComponent<Camera> ();
			cam.orthographic = orthographic;
			return cam;
		}
	}
}
