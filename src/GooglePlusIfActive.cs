/*
 * Sets showGPlus while enabled and clears it on disable; enabling also starts a half-second wait
 * coroutine on GameDataHolder's instance.
 */
using UnityEngine;
using System.Collections;

public class GooglePlusIfActive : MonoBehaviour {

	bool showGPlus;

	void OnEnable () {

		showGPlus = true;

		GameDataHolder.instance.StartCoroutine(ShowGPlusC());
	}

	void OnDisable () {

		showGPlus = false;

	}

	IEnumerator ShowGPlusC () {

		yield return new WaitForSeconds(0.5f);
	}
}
