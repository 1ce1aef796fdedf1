using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using PlayerStandIn;
using UnityEngine;
using UnityStandIn;

namespace Game.Tests
{
	/// <summary>
	/// Starts the game the way the Player does, on a fresh engine.
	/// </summary>
	static class Game
	{
		/// <summary>
		/// Boots scene 0 and runs until MainLoader's Start is through (the menu scene is loaded).
		/// prefs, when given, is the PlayerPrefs file of an earlier launch; setup runs before the boot.
		/// </summary>
		public static void Start (string prefs = null, Action setup = null) {
			Host.Reset ();
			FreshStatics (typeof(MainLoader).Assembly, typeof(Unibiller).Assembly);
			if (setup != null)
				setup ();
			if (prefs != null)
				Host.LoadPrefs (prefs);
			Scenes.Register ();
			Host.Boot (0);
			Host.Run (1);
		}

		static Dictionary<FieldInfo, (object value, object content)> startValues;

		/// <summary>
		/// Gives the static fields of every class their start values, as a new process would: the
		/// values seen before the first launch, collections with their first content.
		/// </summary>
		static void FreshStatics (params Assembly[] assemblies) {
			if (startValues == null) {
				startValues = new Dictionary<FieldInfo, (object, object)> ();
				foreach (Assembly a in assemblies)
					foreach (Type t in a.GetTypes ())
						if (!t.IsGenericTypeDefinition)
							foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
								if (!f.IsLiteral) {
									object v = f.GetValue (null);
									startValues [f] = (v, v is Array ? ((Array)v).Clone () : v is ICollection ? new ArrayList ((ICollection)v) : null);
								}
			}
			foreach (var (f, (value, content)) in startValues) {
				if (value is Array)
					Array.Copy ((Array)content, (Array)value, ((Array)value).Length);
				else if (value is IList) {
					((IList)value).Clear ();
					foreach (object o in (ArrayList)content)
						((IList)value).Add (o);
				} else if (value is IDictionary) {
					((IDictionary)value).Clear ();
					foreach (DictionaryEntry e in (ArrayList)content)
						((IDictionary)value).Add (e.Key, e.Value);
				}
				if (!f.IsInitOnly)
					f.SetValue (null, value);
			}
		}

		/// <summary>
		/// Runs frames until the entry ad wait (six seconds of wall clock) has let the loader finish.
		/// </summary>
		public static void RunUntilLoaded () {
			Stopwatch clock = Stopwatch.StartNew ();
			while (Loader.instance.screen.activeSelf && clock.Elapsed < TimeSpan.FromSeconds (15))
				Host.Run (0.5f);
		}

		/// <summary>
		/// Taps the Challenges button in the middle of the menu's PlayMenu page.
		/// </summary>
		public static void OpenChallenges () {
			Host.Tap (540, 960);
		}

		/// <summary>
		/// Taps the middle of a UI item; its rect is in screen pixels.
		/// </summary>
		public static void TapItem (int id) {
			Rect r = UIItemsController.Instance.GetUIItem (id).rect;
			Host.Tap (r.center.x, r.center.y);
		}

		/// <summary>
		/// Taps button 1 or 2 of the open popup (a popup of one button has it in the middle).
		/// </summary>
		public static void TapPopup (int button, int buttons = 2) {
			Host.Tap (buttons == 1 ? 540 : 400 * button - 60, 810);
			Host.Frame ();
		}

		/// <summary>
		/// The list's panel of a category's level.
		/// </summary>
		public static UIInfoLevel Panel (int category, int level) {
			return MainLoader.instance.uiUpdater.challengeList.categoryItems [category].GetSubItems () [level];
		}

		public static Level Challenge (int id) {
			return GameDataHolder.instance.challengeLevels [id];
		}
	}
}
