using UnityEngine;

/// <summary>
/// Fits an item's texture to the item's size without stretching it.
/// </summary>
public static class sclaeScript {

	/// <summary>
	/// retainAspectRatioCropToCenter shows the middle of the texture at its own aspect ratio and
	/// crops what does not fit the item on the longer side.
	/// </summary>
	public static void CorectScale (Transform t, TempSclale mode) {
		Material m = t.renderer.material;
		if (mode != TempSclale.retainAspectRatioCropToCenter || m.mainTexture == null)
			return;
		float itemAspect = t.lossyScale.x / t.lossyScale.y;
		float textureAspect = (float)m.mainTexture.width / m.mainTexture.height;
		Vector2 scale = textureAspect > itemAspect ? new Vector2 (itemAspect / textureAspect, 1) : new Vector2 (1, textureAspect / itemAspect);
		m.mainTextureScale = scale;
		m.mainTextureOffset = (Vector2.one - scale) / 2f;
	}
}
