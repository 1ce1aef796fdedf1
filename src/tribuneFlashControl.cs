/*
 * Moves a single flash plane through random points on a tilted stand, one point every 0.05 s,
 * turning it toward the camera at each step. Start acts only when active with a plane assigned.
 * GeneratePoints fills flashPoints over several frames, tilts this object by tribuneSlope, then
 * starts FlashFlashes, which loops until isActive becomes false.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class tribuneFlashControl : MonoBehaviour{

	public bool isActive;
	public int nrOfFlashes;

	public float flashMinX; 
	public float flashMaxX;
	public float flashMinY; 
	public float flashMaxY;

	public Transform flashPlane;
	public float tribuneSlope;

	public Vector3[] flashPoints;
	private Transform _cameraTransform;

	void Start () {
		if (isActive == true && flashPlane != null) {
			// A count of zero or less falls back to 10.
			if (nrOfFlashes <= 0) {
				nrOfFlashes = 10;
			}
			StartCoroutine (GeneratePoints ());
		}
	}

	IEnumerator FlashFlashes()
	{
		int arrayPointer = 0;
		_cameraTransform = Camera.main.transform;
		while (isActive) {
			if (arrayPointer < flashPoints.Length) {
				flashPlane.transform.localPosition = flashPoints [arrayPointer];
				// Points the plane along the direction from the main camera to this object.
				flashPlane.transform.rotation = Quaternion.LookRotation (transform.position - _cameraTransform.position);
				arrayPointer++;
			} else {
				arrayPointer = 0;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}

	IEnumerator GeneratePoints()
	{
		// An array preset in the Inspector keeps its length, so nrOfFlashes does not set the size
		// then; only the values are regenerated.
		if (flashPoints == null || flashPoints.Length == 0) {
			flashPoints = new Vector3[nrOfFlashes];
		}

		for (int i = 0; i < flashPoints.Length; i++) {
			// X ranges from -flashMinX to flashMaxX, so flashMinX is a distance to the left, not a
			// lower bound; for example, 2 and 3 give -2 to 3.
			flashPoints[i] = new Vector3 (UnityEngine.Random.Range (-flashMinX, flashMaxX), UnityEngine.Random.Range (-flashMinY, flashMaxY), 0);
			// One point per frame, so filling n points takes n frames.
			yield return null;
		}
		yield return null;
		transform.rotation = Quaternion.AngleAxis (tribuneSlope, Vector3.right);
		StartCoroutine (FlashFlashes ());
	}

}
