/*
 * Swaps a menu button's font between active and inactive, depending on whether its BasicButton's
 * target page is active, each time PlayerInfoController refreshes it.
 */
using UnityEngine;

public class MainMenuButtonHelper : MonoBehaviour, IUIUpdatable {

	public Font inactiveFont;
	public Font activeFont;
	public TextMesh thisText;

	void Awake () {
		PlayerInfoController.RegisterUpdatable(this);
	}

	void OnDestroy () {
		PlayerInfoController.UnregisterUpdatable(this);
	}

	public void UpdateUI () {
		thisText.font = GetComponent<BasicButton>().targetPage.activeSelf ? activeFont : inactiveFont;
		// The renderer's material must follow the font so the glyphs come from the new font's
		// texture.
		thisText.renderer.material = thisText.font.material;
	}

}
