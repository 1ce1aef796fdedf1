/*
 * At start, places the object horizontally against the left or right edge of the orthographic UI
 * camera, or of the popup camera when no UICamera-tagged object exists, inset by margin plus half
 * of totalWidth.
 */
using UnityEngine;

public class SnapToEdge : MonoBehaviour {

	public SnapEdge edge;
	public int margin;
	public int totalWidth;


	void Start () {

		Camera cam;

		try {
			cam = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
		} 
		catch (System.NullReferenceException) {
			cam = GameObject.FindWithTag("PopupCamera").GetComponent<Camera>();
		}


		Vector3 coordinates = transform.position;
		switch (edge) {
		case SnapEdge.Left:
			// orthographicSize*aspect is half the view width, and totalWidth/2 is integer
			// division, so size 5, aspect 1.6, totalWidth 3 and margin 1 give x = -8+1+1 = -6.
			coordinates.x = -cam.orthographicSize * cam.aspect + totalWidth/2 + margin;
			break;
		case SnapEdge.Right:
			coordinates.x = cam.orthographicSize * cam.aspect - totalWidth/2 - margin;
			break;

		}

		transform.position = coordinates;
	}

}
