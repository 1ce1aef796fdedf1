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
			Host.Scenes [1] = LevelScene;
			Host.Scenes [6] = MenuScene;
			Host.RegisterPrefab ("prefabs/RatePopup", RatePopup);
		}

		/// <summary>
		/// Scene 0: the loading screen (the loader's text, and the ellipsis helper's own below it), the
		/// ball textures, then the start-up objects (whose Awake uses the loader).
		/// </summary>
		static void LoaderScene () {
			Loader loader = new GameObject ("Loader").AddComponent<Loader> ();
			loader.screen = new GameObject ("LoadingScreen");
			loader.screen.transform.parent = loader.transform;
			GameObject text = new GameObject ("LoadingText");
			text.transform.parent = loader.screen.transform;
			loader.loadingText = text.AddComponent<TextMesh> ();
			Label ("LoadingEllipsis", loader.screen.transform, 0, -100).gameObject.AddComponent<LoadingEllipsisHelper> ();
			BallTextures ();

			GameObject main = new GameObject ("MainLoader");
			main.AddComponent<MainLoader> ();
			main.AddComponent<Nationalities> ();

			PopupHelper popups = new GameObject ("PopupHelper").AddComponent<PopupHelper> ();
			popups.popupBase = Prefab ("popups/PopupBase", () => Popup ("PopupBase", 2, false));
			popups.popupInfo = Prefab ("popups/PopupInfo", () => Popup ("PopupInfo", 1, false));
			popups.inHouse1 = Prefab ("popups/InHouse1", () => Popup ("InHouse1", 1, true));
			popups.inHouse2 = Prefab ("popups/InHouse2", () => Popup ("InHouse2", 2, true));
			popups.waterImage = new Texture2D (1, 1) { name = "water" };
			popups.vipImage = new Texture2D (1, 1) { name = "vip" };
			popups.waterVipImage = new Texture2D (1, 1) { name = "waterVip" };
			RaterAndNotifications ();
		}

		/// <summary>
		/// Blank ball textures and icons in BallType order: the helper reads Basic at 0 and every
		/// other ball at its value less 2.
		/// </summary>
		static void BallTextures () {
			TextureHelper textures = new GameObject ("TextureHelper").AddComponent<TextureHelper> ();
			BallType[] balls = (BallType[])System.Enum.GetValues (typeof(BallType));
			textures.ballTextures = new Texture[balls.Length];
			textures.ballIcons = new Texture[balls.Length];
			for (int i = 0; i < balls.Length; i++) {
				textures.ballTextures [i] = new Texture2D (1, 1) { name = "ball_" + balls [i].ToString ().ToLower () };
				textures.ballIcons [i] = new Texture2D (1, 1) { name = "icon_ball_" + balls [i].ToString ().ToLower () };
			}
		}

		/// <summary>
		/// A popup in front of the menu, seen by the PopupCamera: its text, and buttons tagged
		/// popupBtn1/2; the in-house ones have an image and a ToShopButton that their code aims.
		/// </summary>
		static GameObject Popup (string name, int buttons, bool inHouse) {
			GameObject root = Node (name, null, 0, 0, -5);
			PopupController pc = root.AddComponent<PopupController> ();
			pc.popupText = Label ("Text", root.transform, 0, 150);
			for (int i = 1; i <= buttons; i++) {
				GameObject b = Box ("Button" + i, root.transform, buttons == 1 ? 0 : i * 400 - 600, -150, 350, 120);
				b.tag = "popupBtn" + i;
				if (i == 1)
					pc.button1text = Label ("Text", b.transform, 0, 0);
				else
					pc.button2text = Label ("Text", b.transform, 0, 0);
			}
			if (inHouse) {
				pc.image = Node ("Image", root.transform, 0, 400, -5).AddComponent<MeshRenderer> ();
				pc.image.material = new Material (Shader.Find ("Unlit/Transparent"));
				Node ("ToShop", root.transform, 0, 0, -5).AddComponent<ToShopButton> ();
			}
			return root;
		}

		/// <summary>
		/// Scene 6: the menu. Its cameras look at (0,0), where the UI items are centred, 1 unit a
		/// pixel. The top bar (counters, name, page buttons spread evenly) stays; below it one page
		/// of group 0 shows: PlayMenu, the challenges page (the UI items join it), the shop, whose
		/// own pages (group 1) hold the shop items and whose outer tabs keep to the edges, or the
		/// player's page. The UI camera stands 5 before the items' root, so the menu's 10-unit drag
		/// ray reaches the challenge lists (z 2).
		/// </summary>
		static void MenuScene () {
			Camera ui = NewCamera ("UICamera", "UICamera", true);
			ui.transform.position = new Vector3 (0, 0, -5);
			ui.orthographicSize = Screen.height / 2f;
			Camera popup = NewCamera ("PopupCamera", "PopupCamera", true);
			popup.transform.position = new Vector3 (0, 0, -10);
			popup.orthographicSize = Screen.height / 2f;
			NewCamera ("MainCamera", "MainCamera", false).transform.position = new Vector3 (0, 5, -10);

			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<MainMenuController> ();
			menu.AddComponent<AnalyticsOnEnable> ();
			ShopUIController shop = menu.AddComponent<ShopUIController> ();
			Transform bar = Node ("TopBar", menu.transform, 0, 860, -1).transform;
			PlayerInfoController info = bar.gameObject.AddComponent<PlayerInfoController> ();
			info.vipCountText = Label ("VipCount", bar, -450, 60);
			info.waterCountText = Label ("WaterCount", bar, -300, 60);
			info.cupCountText = Label ("CupCount", bar, -150, 60);
			Label ("PlayerName", bar, 300, 60).gameObject.AddComponent<PlayerNameHelper> ();

			GameObject play = Page ("PlayMenu", menu.transform, null);
			GameObject challenges = Page ("ChallengesPage", menu.transform, play);
			GameObject shopMain = Page ("ShopMain", menu.transform, play);
			shopMain.AddComponent<ShopEnableDisable> ();
			GameObject playerPage = PlayerPage (menu.transform, play);
			// tempScript's full-screen item joins the UI items; menu taps and swipes go to every
			// hit and popups lie nearer, so it blocks none.
			challenges.AddComponent<tempScript> ();
			MenuButton<BasicButton> ("ChallengesButton", play.transform, 0, 0, "Challenges", challenges, 0);
			MenuButton<BasicButton> ("PlayButton", bar, -300, -100, "Play", play, 0).gameObject.AddComponent<MainMenuButtonHelper> ();

			shop.shopMainPage = shopMain;
			shop.shopPages = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				shop.shopPages [i] = Box ("ShopPage" + i, shopMain.transform, 0, 0, 100000, 800);
				shop.shopPages [i].AddComponent<PaneSwipeNew> ();
			}
			shop.shopItemPrefab = Prefab ("shop/ShopItem", () => ShopItem ("ShopItem"));
			shop.freeItemAdColonyPrefab = Prefab ("shop/FreeItem", () => ShopItem ("FreeItem"));
			SnapTo (SnapEdge.Left, MenuButton<BasicButton> ("FreeTab", shopMain.transform, -350, 550, "Free", shop.shopPages [0], 1));
			shop.toVipPage = MenuButton<ToShopButton> ("VipTab", shopMain.transform, 0, 550, "VIP", shopMain, 0);
			shop.toVipPage.shopPage = shop.shopPages [1];
			SnapTo (SnapEdge.Right, MenuButton<BasicButton> ("WaterTab", shopMain.transform, 350, 550, "Water", shop.shopPages [2], 1));
			ToShopButton toShop = MenuButton<ToShopButton> ("ShopButton", bar, 0, -100, "Shop", shopMain, 0);
			toShop.shopPage = shop.shopPages [2];
			toShop.gameObject.AddComponent<MainMenuButtonHelper> ();
			MenuButton<BasicButton> ("PlayerButton", bar, 300, -100, "Player", playerPage, 0).gameObject.AddComponent<MainMenuButtonHelper> ();
			PositionEvenly even = bar.gameObject.AddComponent<PositionEvenly> ();
			even.buttons = new Transform[] { bar.Find ("PlayButton"), bar.Find ("ShopButton"), bar.Find ("PlayerButton") };
			even.marginLeft = even.marginRight = 200;

			Font inactive = new Font { name = "MenuFont", material = new Material (Shader.Find ("Text/Inactive")) };
			Font active = new Font { name = "MenuFontActive", material = new Material (Shader.Find ("Text/Active")) };
			foreach (MainMenuButtonHelper h in menu.GetComponentsInChildren<MainMenuButtonHelper> ()) {
				h.inactiveFont = inactive;
				h.activeFont = active;
				h.thisText = h.GetComponentInChildren<TextMesh> ();
			}
			challenges.SetActive (false);
			shopMain.SetActive (false);
			playerPage.SetActive (false);
		}

		/// <summary>
		/// The player's page: a row of flags, one pane per nationality that start-up loaded (it has,
		/// before the menu is built), 600 apart. It opens at the player's flag.
		/// </summary>
		static GameObject PlayerPage (Transform menu, GameObject prev) {
			GameObject page = Page ("PlayerPage", menu, prev);
			PaneSwipeNew flags = Box ("Flags", page.transform, 0, 0, 100000, 400).AddComponent<PaneSwipeNew> ();
			foreach (Nationality n in GameDataHolder.instance.nationalities.Values) {
				TextMesh flag = Label (n.name, flags.transform, 600 * n.ID, 0);
				flag.text = n.name;
				flag.renderer.material = new Material (Shader.Find ("Unlit/Texture")) { mainTexture = new Texture2D (1, 1) { name = n.texturePath } };
				flags.panes.Add (flag.transform);
			}
			flags.gameObject.AddComponent<FlagAreaOnEnable> ();
			return page;
		}

		/// <summary>
		/// Keeps a button of the menu's size 20 pixels from an edge of the screen.
		/// </summary>
		static void SnapTo (SnapEdge edge, Component button) {
			SnapToEdge snap = button.gameObject.AddComponent<SnapToEdge> ();
			snap.edge = edge;
			snap.margin = 20;
			snap.totalWidth = 300;
		}

		/// <summary>
		/// Scene 1: a challenge level. The main camera looks down the pitch (+z) to the goal line at
		/// z = 11.5 from 10 behind the ball's spot at the origin and 5 up, where the bottom of the
		/// screen meets the ground at the ball. The level builds its UI items; the PopupCamera sees
		/// the pause popup, as in the menu. The result panel starts hidden.
		/// </summary>
		static void LevelScene () {
			Camera popup = NewCamera ("PopupCamera", "PopupCamera", true);
			popup.transform.position = new Vector3 (0, 0, -10);
			popup.orthographicSize = Screen.height / 2f;
			Camera main = NewCamera ("MainCamera", "MainCamera", false);
			main.transform.position = new Vector3 (0, 5, -10);
			main.gameObject.AddComponent<MainCameraControl> ();

			LevelController level = new GameObject ("Level").AddComponent<LevelController> ();
			level.shooter = new GameObject ("Shooter");
			level.shooter.transform.position = new Vector3 (0, 0, -1);
			level.ball = new GameObject ("Ball").transform;
			level.winLooseInfo = ResultPanel ();
			Host.RegisterPrefab ("prefabs/Other/FingerTrail", () => new GameObject ("FingerTrail").AddComponent<FingerTrail> ().gameObject);

			ShotsHelper shots = Label ("Shots", level.transform, 0, 0).gameObject.AddComponent<ShotsHelper> ();
			shots.numText = shots.GetComponent<TextMesh> ();
			IconsHelper icons = level.gameObject.AddComponent<IconsHelper> ();
			icons.rewardIcons = new Texture[(int)ERewardType.REWARD_TYPES_COUNT];
			for (int i = 0; i < icons.rewardIcons.Length; i++)
				icons.rewardIcons [i] = new Texture2D (1, 1) { name = "icon_" + (ERewardType)i };
			Stadium (level);
		}

		/// <summary>
		/// The level's effects: two spotlights high at the sides pointing down, which sweep over the
		/// middle; a tribune behind the goal with its flash; the ball's shadow; the shooter's hips;
		/// the fade, a full-screen quad just before the cameras.
		/// </summary>
		static void Stadium (LevelController level) {
			for (int i = 0; i < 2; i++) {
				GameObject spot = new GameObject (i == 0 ? "SpotlightLeft" : "SpotlightRight");
				spot.transform.position = new Vector3 (60 * i - 30, 40, 30);
				spot.transform.rotation = Quaternion.AngleAxis (-60 * i, Vector3.forward) * Quaternion.Euler (90, 0, 0);
				spot.AddComponent<SpotlightControl> ().turnOn = true;
			}
			tribuneFlashControl tribune = new GameObject ("Tribune").AddComponent<tribuneFlashControl> ();
			tribune.transform.position = new Vector3 (0, 3, 40);
			tribune.isActive = true;
			tribune.flashMinX = tribune.flashMaxX = 20;
			tribune.flashMaxY = 10;
			tribune.tribuneSlope = 30;
			tribune.flashPlane = new GameObject ("Flash").transform;
			tribune.flashPlane.parent = tribune.transform;

			new GameObject ("ShadowBlob").AddComponent<ShadowBlob> ().transform.parent = level.ball;
			ShooterAnimationControl shooter = level.shooter.AddComponent<ShooterAnimationControl> ();
			shooter.hips = new GameObject ("Hips").transform;
			shooter.hips.parent = shooter.transform;
			shooter.hips.localPosition = Vector3.up;

			GameObject fade = Node ("Fade", null, 0, 0, -9);
			fade.transform.localScale = new Vector3 (Screen.width, Screen.height, 1);
			fade.AddComponent<MeshRenderer> ().material = new Material (Shader.Find ("Unlit/Transparent"));
			fade.AddComponent<FadeControl> ();
		}

		/// <summary>
		/// WinLooseInfo's panel: the result, goals and shots, three cups, three reward slots (an
		/// icon and a count) and the claim text. Hidden, so that WinLooseInfo reads the results
		/// when the level shows it.
		/// </summary>
		static GameObject ResultPanel () {
			GameObject panel = Node ("WinLooseInfo", null, 0, 0, -2);
			panel.SetActive (false);
			WinLooseInfo info = panel.AddComponent<WinLooseInfo> ();
			info.cupGold = new Texture2D (1, 1) { name = "icon_cup_gold" };
			info.cupGray = new Texture2D (1, 1) { name = "icon_cup_black" };
			info.winlooseText = Label ("WinLoose", panel.transform, 0, 400);
			info.aimsText = Label ("Aims", panel.transform, -100, 300);
			info.inShotsText = Label ("InShots", panel.transform, 100, 300);
			info.cups = new Renderer[3];
			Renderer[] icons = new Renderer[3];
			TextMesh[] nums = new TextMesh[3];
			info.rewards = Node ("Rewards", panel.transform, 0, 0, -2);
			for (int i = 0; i < 3; i++) {
				info.cups [i] = Node ("Cup" + i, panel.transform, i * 200 - 200, 150, -2).AddComponent<MeshRenderer> ();
				Transform slot = Node ("Reward" + i, info.rewards.transform, i * 300 - 300, 0, -2).transform;
				icons [i] = Node ("Icon", slot, -50, 0, -2).AddComponent<MeshRenderer> ();
				nums [i] = Label ("Count", slot, 50, 0);
			}
			info.reward1 = icons [0];
			info.reward2 = icons [1];
			info.reward3 = icons [2];
			info.reward1num = nums [0];
			info.reward2num = nums [1];
			info.reward3num = nums [2];
			info.gained = Node ("Gained", panel.transform, 0, -150, -2);
			info.claimContinueText = Label ("ClaimContinue", panel.transform, 0, -300);
			return panel;
		}

		static GameObject Page (string name, Transform parent, GameObject prev) {
			GameObject page = Node (name, parent, 0, 0, -1);
			page.AddComponent<PageController> ().prevPage = prev;
			return page;
		}

		static T MenuButton<T> (string name, Transform parent, float x, float y, string text, GameObject target, int group) where T : BasicButton {
			GameObject go = Box (name, parent, x, y, 300, 120);
			Label ("Text", go.transform, 0, 0).text = text;
			T b = go.AddComponent<T> ();
			b.targetPage = target;
			b.pageGroupID = group;
			return b;
		}

		/// <summary>
		/// A shop item: the item itself is its buy button.
		/// </summary>
		static GameObject ShopItem (string name) {
			GameObject item = Box (name, null, 0, 0, 500, 700);
			ShopItemUI ui = item.AddComponent<ShopItemUI> ();
			item.AddComponent<ShopBuyButton> ();
			ui.nameText = Label ("Name", item.transform, 0, 250);
			ui.countText = Label ("Count", item.transform, 0, 150);
			ui.priceText = Label ("Price", item.transform, 0, -250);
			ui.icon = Node ("Icon", item.transform, 0, -50, 0).AddComponent<MeshRenderer> ();
			ui.icon.material = new Material (Shader.Find ("Unlit/Transparent"));
			return item;
		}

		static GameObject Prefab (string path, System.Func<GameObject> build) {
			Host.RegisterPrefab (path, build);
			return Resources.Load<GameObject> (path);
		}

		/// <summary>
		/// An empty object on the UI layer, at x, y from its parent, z in the world.
		/// </summary>
		static GameObject Node (string name, Transform parent, float x, float y, float z) {
			GameObject go = new GameObject (name);
			go.layer = 14;
			Vector3 at = parent != null ? parent.position : Vector3.zero;
			go.transform.position = new Vector3 (at.x + x, at.y + y, z);
			go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// A tappable object: a w by h collider.
		/// </summary>
		static GameObject Box (string name, Transform parent, float x, float y, float w, float h) {
			GameObject go = Node (name, parent, x, y, parent != null ? parent.position.z : -1);
			go.AddComponent<BoxCollider> ().size = new Vector3 (w, h, 1);
			return go;
		}

		static TextMesh Label (string name, Transform parent, float x, float y) {
			GameObject go = Node (name, parent, x, y, parent.position.z);
			go.AddComponent<MeshRenderer> ();
			return go.AddComponent<TextMesh> ();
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
		/// buttons sit at z -4, just in front of the menu's UI camera (z -5).
		/// </summary>
		static void RaterAndNotifications () {
			new GameObject ("NotificationMain").AddComponent<NotificationMain> ();
			MIVEFEN.Rater.Example.RaterExample rater = new GameObject ("RaterExample").AddComponent<MIVEFEN.Rater.Example.RaterExample> ();
			rater.raterWindow = Node ("RaterWindow", rater.transform, 0, 200, -4);
			Label ("Text", rater.raterWindow.transform, 0, 0).text = "How do you like the game?";
			string[] texts = { "Button45", "Love it: 4-5 stars", "Button13", "Not really: 1-3 stars", "ButtonLater", "Later" };
			for (int i = 0; i < 3; i++) {
				GameObject b = Box (texts [2 * i], rater.raterWindow.transform, 0, -150 - 200 * i, 600, 150);
				Label ("Text", b.transform, 0, 0).text = texts [2 * i + 1];
				b.AddComponent<RatterButtons> ();
			}
			rater.raterWindow.SetActive (false);
			rater.raterWindow.AddComponent<MIVEFEN.Rater.Example.RaterWindow> ();
		}

		/// <summary>
		/// The rate popup, two units before the main camera of the menu and of a level (at 0,5,-10), a little below
		/// its middle, so it is seen when a won level turns the camera down to the shooter; nearer than any UI item:
		/// its buttons take Unity's mouse messages, which come through Camera.main.
		/// </summary>
		static GameObject RatePopup () {
			RatingPopup popup = Node ("RatePopup", null, 0, 4.6f, -8).AddComponent<RatingPopup> ();
			popup.rateGroup = Node ("RateGroup", popup.transform, 0, 0, -8);
			popup.thanksGroup = Node ("ThanksGroup", popup.transform, 0, 0, -8);
			popup.rateLabel = Label ("RateLabel", popup.rateGroup.transform, 0, 0.6f);
			popup.rateLabel.text = "Do you like the game?\nPlease rate it!";
			popup.thanksLabel = Label ("ThanksLabel", popup.thanksGroup.transform, 0, 0.6f);
			popup.thanksLabel.text = "Thank you!";
			string[] buttons = { "RateButton", "Rate", "GoodRateAction", "NoButton", "No, thanks", "BadRateAction", "LaterButton", "Later", "LaterAction" };
			for (int i = 0; i < 3; i++)
				PopupButton (popup.rateGroup, buttons [3 * i], 0.25f - 0.35f * i, buttons [3 * i + 1], buttons [3 * i + 2]);
			PopupButton (popup.thanksGroup, "OKButton", 0.25f, "OK", "OKAction");
			popup.thanksGroup.SetActive (false);
			return popup.gameObject;
		}

		static void PopupButton (GameObject group, string name, float y, string text, string method) {
			GameObject go = Box (name, group.transform, 0, y, 1, 0.25f);
			Label ("Text", go.transform, 0, 0).text = text;
			Button b = go.AddComponent<Button> ();
			b.control = group.transform.parent.GetComponent<RatingPopup> ();
			b.methodToCall = method;
		}
	}
}
