using UnityEngine;

/// <summary>
/// Turns Unity's mouse messages on this object's collider into touches; subclasses override the
/// phases they need.
/// </summary>
public class Touchable : MonoBehaviour {

	public virtual void OnTouchDown () {
	}

	public virtual void OnTouchDrag () {
	}

	public virtual void OnTouchUp () {
	}

	void OnMouseDown () {
		OnTouchDown ();
	}

	void OnMouseDrag () {
		OnTouchDrag ();
	}

	void OnMouseUp () {
		OnTouchUp ();
	}
}
