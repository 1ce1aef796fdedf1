using System.Collections;
using UnityEngine;

public class MainCameraControl : MonoBehaviour {

	/// <summary>
	/// Turns the camera around the upright axis through target by angle degrees over time seconds,
	/// facing the target.
	/// </summary>
	public void RotateAroundTarget (Vector3 target, float angle, float time) {
		StartCoroutine (Rotate (target, angle, time));
	}

	IEnumerator Rotate (Vector3 target, float angle, float time) {
		for (float t = 0; t < time; t += Time.deltaTime) {
			transform.RotateAround (target, Vector3.up, angle * Mathf.Min (Time.deltaTime, time - t) / time);
			transform.LookAt (target);
			yield return null;
		}
	}
}
