/*
 * Static flag that mirrors whether this object is currently enabled.
 */
using UnityEngine;

public class ShopEnableDisable : MonoBehaviour {

	public static bool shopEnabled = false;

	void OnEnable () {
		shopEnabled = true;
	}

	void OnDisable () {
		shopEnabled = false;
	}

}
