/*
 * Plays two camera clips until CancelAnim stops animation; the cancel flag is never cleared.
 */
using UnityEngine;

public class animation_test : MonoBehaviour {

	bool cancelAnim = false;

	void CancelAnim() {
		cancelAnim = true;
		animation.Stop ();
	}
	
	void AnimTest() {
		if (!cancelAnim) {
			animation.Play ("camera_anim2");
				}
	}

	void AnimTest2() {
		if (!cancelAnim) {
			animation.Play ("camera_anim3");
		}	
	}
}
