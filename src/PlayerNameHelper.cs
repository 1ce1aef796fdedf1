/*
 * Shows the player's name, cut to its first 20 characters, in a TextMesh; registers with
 * PlayerInfoController for refreshes and exposes itself through a static instance.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class PlayerNameHelper : MonoBehaviour, IUIUpdatable {

	TextMesh playerNameText;

	public static PlayerNameHelper instance;

	void Awake () {

		instance = this;

		playerNameText = GetComponent<TextMesh>();

		PlayerInfoController.RegisterUpdatable(this);

		// Fills the text at once instead of waiting for the first refresh.
		UpdateUI();
	}

	void OnDestroy () {
		PlayerInfoController.UnregisterUpdatable(this);
	}

	public void UpdateUI () {
		playerNameText.text = PlayerDataHolder.instance.player.playerName.Length > 20 ? 
			PlayerDataHolder.instance.player.playerName.Substring(0,20) : PlayerDataHolder.instance.player.playerName;
	}
	
}
