/*
 * On touch-down, invokes the method named in methodToCall on the assigned component, with zero
 * delay.
 */
using UnityEngine;

public class Button : Touchable {

	public MonoBehaviour control;
	public string methodToCall;

	public override void OnTouchDown () {
		control.Invoke (methodToCall, 0);
	}
}
