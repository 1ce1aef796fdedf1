/*
 * Fetches text from a Unity WWW request without blocking the caller. GetText fails at once when
 * the device reports no network. Otherwise it creates a carrier GameObject that survives scene
 * loads and runs a polling coroutine on it. The coroutine waits up to about five seconds of real
 * time, then reports success with the response text or failure with an error. Finally it destroys
 * its carrier and disposes the request.
 */
using UnityEngine;
using System.Collections;
using System;

namespace MIVEFEN.Rater.Controller {

    public class DownloadManager : MonoBehaviour {
        
        private static string Tag = "[DownloadManager] ";

        public static void GetText(WWW request, Action<string> onSuccess, Action<string> onFailure) {
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                request.Dispose();
                onFailure("No internet");
                return;
            }

            GameObject carrierGameObject = new GameObject("DownloadManagerInstance");
            // Surviving scene loads keeps a scene change from cutting off the coroutine; the
            // coroutine destroys this object itself when done.
            DontDestroyOnLoad(carrierGameObject);
            DownloadManager downloadManager = carrierGameObject.AddComponent<DownloadManager>();
            downloadManager.StartCoroutine(downloadManager.GetTextFromUrl(request, onSuccess, onFailure));
        }

        private IEnumerator GetTextFromUrl(WWW request, Action<string> onSuccess, Action<string> onFailure) {

            yield return null; // don't do too much on Awake

            // Elapsed time comes from realtimeSinceStartup and is subtracted from a 5-second
            // budget on each pass. Three passes of 2 seconds leave -1, which ends the wait.
            float waitTime = 5.0f;
            float lastTime = Time.realtimeSinceStartup;

            using (request) {
                while (request.isDone == false && waitTime >= 0.0f) {
                    waitTime -= (Time.realtimeSinceStartup - lastTime);
                    lastTime = Time.realtimeSinceStartup;
                    yield return new WaitForSeconds(0.1f);
                }

                // A request that finished during the last pass still counts as timed out if the
                // budget had gone negative.
                if (waitTime < 0.0f) {
                    Error("TimeOutError");
                    onFailure("Timed out");
                }
                else {
                    if (string.IsNullOrEmpty(request.error)) {
                        onSuccess(request.text);
                    }
                    else {
                        Error(request.error);
                        onFailure(request.error);
                    }
                }
                // The carrier is destroyed after either callback, and leaving the using block then
                // disposes the request.
                Destroy(gameObject);
            }
        }

        private void Error(string msg) {
        }
    }
}
