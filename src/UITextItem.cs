using UnityEngine;

/// <summary>
/// The text of a UI item: a TextMesh on a child of the item, anchored at the item's snap point.
/// </summary>
public class UITextItem {
	public string value;
	public EsnapType snap;
	TextMesh textMesh;

	public UITextItem (string value, int fontId = 3, EFontStyle fontStyle = EFontStyle.ExoLight, EsnapType snap = EsnapType.middleCenter, Color32 color = default(Color32), Rect rect = default(Rect), ETextScaleType scaleType = ETextScaleType.none) {
		this.value = value;
		this.snap = snap;
	}

	public TextMesh GetTextMesh () {
		return textMesh;
	}

	public void Create (UIItem item) {
		GameObject go = new GameObject ("text");
		go.layer = item.GetTransform ().gameObject.layer;
		textMesh = go.AddComponent<TextMesh> ();
		textMesh.text = value;
		// EsnapType lists its anchors in the same order as TextAnchor.
		textMesh.anchor = (TextAnchor)snap;
		Vector2 at = UIItem.Anchor (item.rect, snap);
		go.transform.position = new Vector3 (at.x, at.y, item.GetTransform ().position.z - 0.5f);
		go.transform.parent = item.GetTransform ();
	}
}
