/*
 * Handles presses on the rating window's buttons by listening to RaterExample's static button
 * event while the window is enabled. Each known button reports the choice to StandardRater, resets
 * Time.timeScale to 1, and starts a short coroutine. That coroutine clears the shown flag, turns
 * main menu input back on and hides the window. The low-rating path also opens a thanks popup.
 */
using UnityEngine;
using System.Collections;
using MIVEFEN.Rater.Standard;
using MIVEFEN.Rater.Example;

namespace MIVEFEN.Rater.Example
{

    public class RaterWindow : MonoBehaviour
    {

        void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable means only an active window reacts,
            // and the handler is dropped when the window hides itself.
            RaterExample.eRaterButtonCLicked += RateAction;
        }

        void OnDisable()
        {
            RaterExample.eRaterButtonCLicked -= RateAction;
        }


        public void RateAction(string name)
        {

            switch (name)
            {
                //No Thanks
                case "ButtonLater":
                    StandardRater.Instance.NoAction();
                    // Time scale is reset before the coroutine starts, because WaitForSeconds uses
                    // scaled time and would never finish at a scale of 0.
                    Time.timeScale = 1;
                    StartCoroutine(DelayActivation());
                    break;

                //Low
                case "Button13":
                    StandardRater.Instance.LowAction();
                    Time.timeScale = 1;
                    StartCoroutine(DelayActivationThenThanks());
                    break;

                //High
                case "Button45":
                    StandardRater.Instance.HighAction();
                    Time.timeScale = 1;
                    StartCoroutine(DelayActivation());
                    break;
            }
        }

        IEnumerator DelayActivation()
        {
            yield return new WaitForSeconds(0.5f);
            RaterExample.isRaterShown = false;
            //Enable input
            MainMenuController.inputEnabled = true;
            // Deactivating calls OnDisable, which unsubscribes, so the flags are reset before this
            // step.
            gameObject.SetActive(false);
        }

        IEnumerator DelayActivationThenThanks()
        {
            // Waits only 0.1 s here, shorter than the other paths, before the thanks popup.
            yield return new WaitForSeconds(0.1f);
            RaterExample.isRaterShown = false;
            //Enable input
            MainMenuController.inputEnabled = true;
            gameObject.SetActive(false);
            // A coroutine keeps running until its next yield, so this call still runs after the
            // object is deactivated.
            PopupHelper.ThanksPopup();
        }
    }

}
