/*
 * Cycles a TextMesh through Loading, Loading. and Loading.. every half second until the object is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class LoadingEllipsisHelper : MonoBehaviour {

	bool exists = true;

	IEnumerator Start () {

		string ellipsis = string.Empty;

		TextMesh loadingText = GetComponent<TextMesh>();

		while (exists) {
			yield return new WaitForSeconds(0.5f);
			loadingText.text = "Loading" + ellipsis;
			ellipsis += ".";
			// The suffix resets at three dots before it is shown, so at most two dots appear.
			if (ellipsis.Length == 3) ellipsis = string.Empty;
		}
	}

	void OnDestroy () {
		exists = false;
	}

}
