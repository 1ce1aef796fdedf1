using System.Collections.Generic;

/// <summary>
/// A category of the challenge list: its own panel, its levels' panels, and the id of the page
/// that its play button opens.
/// </summary>
public class UIInfoCategory {
	public int ID;
	public bool unlocked;
	UIInfoLevel thisItem = new UIInfoLevel ();
	List<UIInfoLevel> subItems = new List<UIInfoLevel> ();
	int buttonTargetID;

	public UIInfoCategory (int id, bool unlocked) {
		ID = id;
		this.unlocked = unlocked;
	}

	public List<UIInfoLevel> GetSubItems () { return subItems; }
	public UIInfoLevel GetThisUIItem () { return thisItem; }
	public void SetButtonTargetID (int id) { buttonTargetID = id; }
	public int GetButtonTargetID () { return buttonTargetID; }
}
