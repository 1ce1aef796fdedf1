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
			Host.RegisterPrefab ("prefabs/RatePopup", RatePopup);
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
			RaterAndNotifications ();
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

		/// <summary>
		/// Scene 0's kept objects: the reminder scheduler, and the rater with its window (inactive), whose
		/// buttons sit before the menu's UI camera at z -5.
		/// </summary>
		static void RaterAndNotifications () {
			new GameObject ("NotificationMain").AddComponent<NotificationMain> ();
			MIVEFEN.Rater.Example.RaterExample rater = new GameObject ("RaterExample").AddComponent<MIVEFEN.Rater.Example.RaterExample> ();
			rater.raterWindow = Item (rater.transform, "RaterWindow", 0, "How do you like the game?");
			rater.raterWindow.SetActive (false);
			rater.raterWindow.AddComponent<MIVEFEN.Rater.Example.RaterWindow> ();
			rater.raterWindow.transform.position = new Vector3 (0, 200, -5);
			string[] texts = { "Button45", "Love it: 4-5 stars", "Button13", "Not really: 1-3 stars", "ButtonLater", "Later" };
			for (int i = 0; i < 3; i++)
				Item (rater.raterWindow.transform, texts [2 * i], -150 - 200 * i, texts [2 * i + 1], 600, 150).AddComponent<RatterButtons> ();
		}

		/// <summary>
		/// The rate popup, two units before the menu's main camera (at 0,1,-10), nearer than any UI item:
		/// its buttons take Unity's mouse messages, which come through Camera.main.
		/// </summary>
		static GameObject RatePopup () {
			RatingPopup popup = new GameObject ("RatePopup").AddComponent<RatingPopup> ();
			popup.transform.position = new Vector3 (0, 1, -8);
			popup.rateGroup = Item (popup.transform, "RateGroup", 0, null);
			popup.thanksGroup = Item (popup.transform, "ThanksGroup", 0, null);
			popup.thanksGroup.SetActive (false);
			popup.rateLabel = Item (popup.rateGroup.transform, "RateLabel", 0.6f, "Do you like the game?\nPlease rate it!").GetComponent<TextMesh> ();
			popup.thanksLabel = Item (popup.thanksGroup.transform, "ThanksLabel", 0.6f, "Thank you!").GetComponent<TextMesh> ();
			string[] buttons = { "RateButton", "Rate", "GoodRateAction", "NoButton", "No, thanks", "BadRateAction", "LaterButton", "Later", "LaterAction" };
			for (int i = 0; i < 3; i++)
				PopupButton (Item (popup.rateGroup.transform, buttons [3 * i], 0.25f - 0.35f * i, buttons [3 * i + 1], 1, 0.25f), popup, buttons [3 * i + 2]);
			PopupButton (Item (popup.thanksGroup.transform, "OKButton", 0.25f, "OK", 1, 0.25f), popup, "OKAction");
			return popup.gameObject;
		}

		static void PopupButton (GameObject go, RatingPopup popup, string method) {
			Button b = go.AddComponent<Button> ();
			b.control = popup;
			b.methodToCall = method;
		}

		/// <summary>
		/// A child at local height y, with its text; given a size it is a button: a box collider of that size.
		/// </summary>
		static GameObject Item (Transform parent, string name, float y, string text, float width = 0, float height = 0) {
			GameObject go = new GameObject (name);
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3 (0, y, 0);
			if (text != null)
				go.AddComponent<TextMesh> ().text = text;
			if (width > 0) {
				go.transform.localScale = new Vector3 (width, height, 1);
				go.AddComponent<BoxCollider> ();
			}
			return go;
		}
	}
}
