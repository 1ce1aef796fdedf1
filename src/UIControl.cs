using UnityEngine;

/// <summary>
/// Base of the controls that build their panels out of UI items; IDM is the next free item id.
/// </summary>
public class UIControl : MonoBehaviour {
	public int IDM;
	public bool createPanel;
	protected MainLoader loader;
	protected Vector2 screenSize;

	public virtual void Init (MainLoader m) {
		loader = m;
		screenSize = new Vector2 (Screen.width, Screen.height);
	}
}
