/*
 * Scene component that starts the standard rater and opens it for its configured triggers. Start
 * publishes this instance through the static field and initializes StandardRater. ShowRater asks
 * the rater for each trigger's result and, on Ok, sets the shown flag, turns off main menu input
 * and shows the rater. RWin passes button names from the rating window on through a static event.
 */
using UnityEngine;
using MIVEFEN.Rater.Standard;
using System.Security.Permissions;
using System;

namespace MIVEFEN.Rater.Example {
	public class RaterExample: MonoBehaviour {

    public GameObject raterWindow;
    public static bool isRaterShown = false;
    //Instance
    public static RaterExample instance = null;

    public static event Action<string> eRaterButtonCLicked;

    private string[] triggers = { "show_apprater_1" };

		void Awake () {
			// Keeps this object across scene loads, so instance and raterWindow stay reachable
			// from StandardRater's callbacks.
			DontDestroyOnLoad (this);
		}

		// Use this for initialization
		void Start () {

			// Set in Start, so StandardRater's readiness check sees null if it runs before then.
			instance = this;

			StandardRater.Instance.Init ();

		}

		//Call it after action complete
		//(name - trigger name, should be remote or local for debug purpose)
		public void ShowRater(){

			foreach (var name in triggers) {
            // Compares the result's text with "Ok"; every trigger that passes calls Show.
            if (StandardRater.Instance.GetDebugResultForTrigger(name).ToString() == "Ok")
                {
                    isRaterShown = true;
                    //Block input when rater is active
                    MainMenuController.inputEnabled = false;
                    StandardRater.Instance.Show(name);
                }
            }
		}

    public void RWin(string name)
    {
        // Only the three known button names are forwarded, and any other name is ignored;
        // RaterWindow receives the same string.
        switch (name)
        {
            case "ButtonLater":

                if (eRaterButtonCLicked != null)
                {
                    eRaterButtonCLicked(name);
                }
                break;

            case "Button13":

                if (eRaterButtonCLicked != null)
                {
                    eRaterButtonCLicked(name);
                }
                break;

            case "Button45":

                if (eRaterButtonCLicked != null)
                {
                    eRaterButtonCLicked(name);
                }
                break;
        }
    }

	}

}
