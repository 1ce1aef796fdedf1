using UnityEngine;

/// <summary>
/// What a UI item does when tapped. openID opens the item openID and closes closeID; playLevel
/// plays the level of the given type at index _positionJumper.
/// </summary>
public class UIAction {
	public EMainActionType action;
	public int openID;
	public int closeID;
	public string type;
	public int levelIndex;
	public Transform caller;

	public UIAction (EMainActionType action, int openID = 0, int closeID = 0, string type = "", int _positionJumper = 0, Transform caller = null) {
		this.action = action;
		this.openID = openID;
		this.closeID = closeID;
		this.type = type;
		levelIndex = _positionJumper;
		this.caller = caller;
	}

	public int GetLevelID () {
		return levelIndex;
	}
}
