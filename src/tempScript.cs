/*
 * Creates one UI item sized to a reference screen and rescales it to the real screen. Start picks
 * the reference size, builds the item through UIItemsController and keeps its transform as
 * items[0]. ScaleUI chooses an axis and direction, and Scale applies one factor to all three axes.
 */
using System.Collections.Generic;

using UnityEngine;

public class tempScript : MonoBehaviour {

	/// <summary>
	/// Used as the reference size only when both sides are at least 10; otherwise the real screen
	/// size is used.
	/// </summary>
	public Vector2 customScreenSize;
	Vector2 screenSize;

	List<Transform> items = new List<Transform>();

	// Use this for initialization
	void Start () {
		//screen size
		if (customScreenSize.x < 10 || customScreenSize.y < 10) {
			screenSize = new Vector2 (Screen.width, Screen.height);
		} else {
			screenSize = customScreenSize;
		}

		// The item is sized to screenSize, and its returned id is used at once to fetch its
		// transform.
		int id = UIItemsController.Instance.CreateUIItem(new UIItem(1, string.Empty, -1, true, -1, EsnapType.upperLeft, EsnapType.upperLeft, new Vector3(), 0, screenSize, string.Empty, 0, false, null, null, ETextureStyle.none, ELayuotChildren.none, null, null, null, null, false, ElistType.vertical, false));
		items.Add(UIItemsController.Instance.GetUIItem (id).GetTransform ());

		ScaleUI ();
	}

	#region resize
	void ScaleUI()
	{
		EscaleType scaleType = EscaleType.none;

		// Takes the up branch only when the real screen is larger on both axes. Every other case,
		// including a mix or an equal size, takes the down branch.
		if (Screen.width > screenSize.x && Screen.height > screenSize.y) {
			//go up
			if ((Screen.width - screenSize.x) >= (Screen.height - screenSize.y)) {
				scaleType = EscaleType.scaleYUp;
			} else {
				scaleType = EscaleType.scaleXUp;
			}
		} else {
			//go down
			if ((screenSize.x - Screen.width) >= (screenSize.y - Screen.height)) {
				scaleType = EscaleType.scaleYDown;
			} else {
				scaleType = EscaleType.scaleXDown;
			}
		}

		Scale (scaleType);
	}

	/// <summary>
	/// Each case divides the screen width or height by the current local scale on that axis, then
	/// multiplies all three axes by that factor to keep proportions. Example: local x scale 2 on a
	/// 1024-wide screen gives S = 512, so x becomes 1024. Up and down cases for the same axis do
	/// the same math. none and the XY types leave the scale unchanged.
	/// </summary>
	void Scale(EscaleType scaleType)
	{
		float S = 1;

		Vector3 tmp = new Vector3();

		switch (scaleType) {
		case EscaleType.scaleXUp:
			tmp = items[0].localScale;
			S = Screen.width / tmp.x;
			items[0].localScale = new Vector3 (tmp.x * S, tmp.y * S, tmp.z * S);
			break;
		case EscaleType.scaleYUp:
			tmp = items[0].localScale;
			S = Screen.height / tmp.y;
			items[0].localScale = new Vector3 (tmp.x * S, tmp.y * S, tmp.z * S);
			break;
		case EscaleType.scaleXDown:
			tmp = items[0].localScale;
			S = Screen.width / tmp.x;
			items[0].localScale = new Vector3 (tmp.x * S, tmp.y * S, tmp.z * S);
			break;
		case EscaleType.scaleYDown:
			tmp = items[0].localScale;
			S = Screen.height / tmp.y;
			items[0].localScale = new Vector3 (tmp.x * S, tmp.y * S, tmp.z * S);
			break;
		}
	}
	#endregion
}
