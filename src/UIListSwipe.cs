using UnityEngine;

/// <summary>
/// An upVertical UI item container that has grown past its own container. A drag over it moves
/// its rows up and down: their top no lower than where they were built, their bottom no higher
/// than the bottom of the container it sits in. The container itself stays, so it keeps catching
/// the drag.
/// </summary>
public class UIListSwipe : MonoBehaviour, ISwipeable {
	// How far the rows may move up: each growth of the container adds to it.
	public float range;

	float offset;
	float dragStartOffset;
	bool dragging;

	void Update () {
		if (!Input.GetMouseButton (0))
			dragging = false;
	}

	/// <summary>
	/// deltaPosition is the finger's way since the drag began.
	/// </summary>
	public void OnSwipe (Vector3 deltaPosition) {
		if (!dragging) {
			dragging = true;
			dragStartOffset = offset;
		}
		float to = Mathf.Clamp (dragStartOffset + deltaPosition.y, 0, range);
		foreach (Transform row in transform)
			row.position += new Vector3 (0, to - offset, 0);
		offset = to;
	}
}
