using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of panes that a swipe slides sideways; on release it settles on the nearest pane.
/// </summary>
public class PaneSwipeNew : MonoBehaviour, ISwipeable {
	public List<Transform> panes = new List<Transform> ();

	const float settleTime = 0.2f;
	float homeX;
	float dragStartX;
	bool dragging;

	void Awake () {
		homeX = transform.localPosition.x;
	}

	float PaneWidth () {
		return panes.Count > 1 ? panes [1].position.x - panes [0].position.x : 1;
	}

	/// <summary>
	/// deltaPosition is the finger's way since the swipe began.
	/// </summary>
	public void OnSwipe (Vector3 deltaPosition) {
		if (!dragging) {
			dragging = true;
			dragStartX = transform.localPosition.x;
			StartCoroutine (SettleOnRelease ());
		}
		Vector3 p = transform.localPosition;
		p.x = dragStartX + deltaPosition.x;
		transform.localPosition = p;
	}

	IEnumerator SettleOnRelease () {
		while (Input.GetMouseButton (0))
			yield return null;
		dragging = false;
		int offset = Mathf.RoundToInt ((transform.localPosition.x - homeX) / PaneWidth ());
		yield return StartCoroutine (SetAtNearest (Mathf.Clamp (offset, 1 - panes.Count, 0)));
	}

	/// <summary>
	/// Slides the row pane panes from its home, so -n shows pane n.
	/// </summary>
	public IEnumerator SetAtNearest (int pane) {
		float from = transform.localPosition.x;
		float to = homeX + pane * PaneWidth ();
		for (float t = 0; t < settleTime; t += Time.deltaTime) {
			SetX (Mathf.Lerp (from, to, t / settleTime));
			yield return null;
		}
		SetX (to);
	}

	void SetX (float x) {
		Vector3 p = transform.localPosition;
		p.x = x;
		transform.localPosition = p;
	}
}
