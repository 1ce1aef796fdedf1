using UnityEngine;

/// <summary>
/// One piece of the built UI: a GameObject on layer 14 sized in pixels (1 unit = 1 pixel of the
/// UI camera, origin at the screen's lower left, where the items' root sits). Its size is _size, or _persent of its container
/// ("W%,H%", or "W,H" in pixels). It is placed by snapping its _posType anchor onto the
/// _transformType anchor of its container, or of the item _pareID when given, then moved by
/// _position. With _enebledBack it gets a background: the _backTexture quad with a collider.
/// A container laid out upVertical stacks its children from the top, and with _haveAutoResize
/// grows downwards to hold them; past its own container, a drag scrolls it (UIListSwipe).
/// </summary>
public class UIItem {
	int ID;
	string name;
	public int parentID;
	bool enabledBack;
	EsnapType transformType;
	EsnapType posType;
	Vector3 position;
	public int pairID;
	Vector2 size;
	string percent;
	int rotation;
	bool autoResize;
	string texturePath;
	Texture texture;
	ELayuotChildren childLayout;
	UITextItem text;
	UIAction action;
	bool hidden;

	public Rect rect;
	float layoutFilled;
	Transform itemTransform;

	public UIItem (int Id, string _name = "", int _parrentID = 0, bool _enebledBack = false, int _parnetFrequency = -1,
		EsnapType _transformType = EsnapType.upperLeft, EsnapType _posType = EsnapType.upperLeft, Vector3 _position = default(Vector3),
		int _pareID = 0, Vector2 _size = default(Vector2), string _persent = "", int _rotation = 0, bool _haveAutoResize = false,
		string _backTexture = null, Texture _texture = null, ETextureStyle _crop = ETextureStyle.none,
		ELayuotChildren _elementAligmnet = ELayuotChildren.none, UIBorder _border = null, UITextItem _text = null,
		UIAction _actions = null, UIAction[] _actionList = null, bool _createConna = false, ElistType _listType = ElistType.vertical,
		bool _hidden = false) {
		ID = Id;
		name = _name;
		parentID = _parrentID;
		enabledBack = _enebledBack;
		transformType = _transformType;
		posType = _posType;
		position = _position;
		pairID = _pareID;
		size = _size;
		percent = _persent;
		rotation = _rotation;
		autoResize = _haveAutoResize;
		texturePath = _backTexture;
		texture = _texture;
		childLayout = _elementAligmnet;
		text = _text;
		action = _actions;
		hidden = _hidden;
	}

	public int GetID () {
		return ID;
	}

	public Transform GetTransform () {
		return itemTransform;
	}

	public UITextItem GetText () {
		return text;
	}

	/// <summary>
	/// The point of r at the anchor s: upper/middle/lower give the top, middle or bottom,
	/// Left/Center/Right the left edge, middle or right edge.
	/// </summary>
	public static Vector2 Anchor (Rect r, EsnapType s) {
		return new Vector2 (r.x + (int)s % 3 * 0.5f * r.width, r.y + (1 - (int)s / 3 * 0.5f) * r.height);
	}

	static float Measure (string s, float whole) {
		s = s.Trim ();
		return s.EndsWith ("%") ? float.Parse (s.TrimEnd ('%')) / 100f * whole : float.Parse (s);
	}

	/// <summary>
	/// Builds the GameObject under container (the screen when null) and places it.
	/// </summary>
	public void Create (UIItem container, UIItem pair, Transform root) {
		Rect c = container != null ? container.rect : new Rect (0, 0, Screen.width, Screen.height);
		float w = size.x, h = size.y;
		if (w == 0 && h == 0 && !string.IsNullOrEmpty (percent)) {
			string[] p = percent.Split (',');
			w = Measure (p [0], c.width);
			h = Measure (p [1], c.height);
		}
		Vector2 at = Anchor (pair != null ? pair.rect : c, transformType);
		Vector2 own = Anchor (new Rect (0, 0, w, h), posType);
		float x = at.x - own.x + position.x;
		float y = at.y - own.y + position.y;
		if (container != null && container.childLayout == ELayuotChildren.upVertical) {
			y = c.yMax - container.layoutFilled - h + position.y;
			container.layoutFilled += h;
			if (container.autoResize && container.layoutFilled > c.height) {
				container.rect = new Rect (c.x, c.yMax - container.layoutFilled, c.width, container.layoutFilled);
				// Grown past its own container, it becomes a list that a drag over it moves.
				UIListSwipe list = container.itemTransform.GetComponent<UIListSwipe> ();
				if (list == null) {
					list = container.itemTransform.gameObject.AddComponent<UIListSwipe> ();
					container.itemTransform.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (c.width, c.height, 1);
				}
				list.range += container.layoutFilled - c.height;
			}
		}
		rect = new Rect (x, y, w, h);

		GameObject go = new GameObject (string.IsNullOrEmpty (name) ? "item" + ID : name);
		go.layer = 14;
		itemTransform = go.transform;
		float z = (container != null ? container.itemTransform.position.z : root.position.z) + position.z;
		itemTransform.position = new Vector3 (root.position.x + rect.center.x, root.position.y + rect.center.y, z);
		itemTransform.rotation = Quaternion.AngleAxis (rotation, Vector3.forward);
		if (enabledBack) {
			// The background is a unit quad scaled to the item's size, so its collider covers it.
			itemTransform.localScale = new Vector3 (w, h, 1);
			go.AddComponent<BoxCollider> ();
			MeshRenderer back = go.AddComponent<MeshRenderer> ();
			back.material = new Material (Shader.Find ("Unlit/Transparent"));
			back.material.mainTexture = texture != null ? texture : Resources.Load ("Textures/" + texturePath, typeof(Texture2D)) as Texture;
		}
		if (action != null)
			go.AddComponent<UIActionButton> ().action = action;
		itemTransform.parent = container != null ? container.itemTransform : root;
		if (text != null)
			text.Create (this);
		if (hidden)
			go.SetActive (false);
	}
}
