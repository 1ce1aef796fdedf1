using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Follows the finger during a swipe and keeps its points, in the world, on the plane of the ball
/// (as deep in front of the main camera as SwipeCatcher puts the swipe's first point).
/// </summary>
public class FingerTrail : MonoBehaviour {
	List<Vector3> points = new List<Vector3> ();
	Camera cam;
	float depth;

	public void Init () {
		cam = Camera.main;
		depth = Mathf.Abs (cam.transform.localPosition.z);
		points.Clear ();
	}

	/// <summary>
	/// Records a point each frame while the finger is down.
	/// </summary>
	public IEnumerator DrawFingerTrail () {
		while (Input.GetMouseButton (0)) {
			transform.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, depth));
			points.Add (transform.position);
			yield return null;
		}
	}

	/// <summary>
	/// Clears the trail once the finger is up, so a swipe held past its shot does not run into the
	/// next one.
	/// </summary>
	public IEnumerator Reset () {
		while (Input.GetMouseButton (0))
			yield return null;
		points.Clear ();
	}

	public Vector3 GetFirstPoint () {
		return points [0];
	}

	public Vector3 GetMiddlePoint () {
		return points [points.Count / 2];
	}

	public Vector3 GetLastPoint () {
		return points [points.Count - 1];
	}
}
