using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-scene singleton that builds and keeps the UI items by id, under its own orthographic UI
/// camera where 1 unit is 1 pixel. Item rects count pixels from the screen's lower left; the root
/// sits there, so the camera looks at (0,0) as the scene's UI cameras do. An id used again points
/// at the newest item.
/// </summary>
public class UIItemsController : MonoBehaviour {
	static UIItemsController _instance;

	public Camera uiCamera;
	public Dictionary<int, UIItem> uiItemsDict = new Dictionary<int, UIItem> ();

	public static UIItemsController Instance {
		get {
			if (_instance == null)
				_instance = new GameObject ("UIItems").AddComponent<UIItemsController> ();
			return _instance;
		}
	}

	void Awake () {
		transform.position = new Vector3 (-Screen.width / 2f, -Screen.height / 2f, 0);
		GameObject cam = new GameObject ("UIItemsCamera");
		cam.transform.parent = transform;
		cam.transform.position = new Vector3 (0, 0, -100);
		uiCamera = cam.AddComponent<Camera> ();
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = Screen.height / 2f;
	}

	public int CreateUIItem (UIItem item) {
		// Pair id 0 means the item is placed in its container alone.
		item.Create (GetUIItem (item.parentID), item.pairID != 0 ? GetUIItem (item.pairID) : null, transform);
		uiItemsDict [item.GetID ()] = item;
		return item.GetID ();
	}

	public UIItem GetUIItem (int id) {
		UIItem item;
		uiItemsDict.TryGetValue (id, out item);
		return item;
	}

	public UIItem GetUIItem (string name) {
		foreach (UIItem item in uiItemsDict.Values) {
			if (item.GetTransform () && item.GetTransform ().name == name)
				return item;
		}
		return null;
	}
}
