using UnityEngine;

/// <summary>
/// A menu button that the menu's tap raycast (layer 14) clicks.
/// </summary>
public abstract class AbstractButton : MonoBehaviour, IClickable {
	public abstract void OnClick ();
}
