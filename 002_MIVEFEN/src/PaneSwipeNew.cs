using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of panes that a swipe slides sideways.
/// </summary>
public class PaneSwipeNew : MonoBehaviour, ISwipeable {
	public List<Transform> panes = new List<Transform> ();

	public void OnSwipe (Vector3 deltaPosition) {
		throw new NotImplementedException ("see issue [C]");
	}

	public IEnumerator SetAtNearest (int pane) {
		throw new NotImplementedException ("see issue [C]");
	}
}
