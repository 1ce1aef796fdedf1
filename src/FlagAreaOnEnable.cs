/*
 * Each time the object is enabled, starts PaneSwipeNew.SetAtNearest with the player's nationality
 * ID negated.
 */
using UnityEngine;

public class FlagAreaOnEnable : MonoBehaviour {

	void OnEnable () {

		StartCoroutine(GetComponent<PaneSwipeNew>().SetAtNearest(-PlayerDataHolder.instance.player.nationality.ID));

	}
}
