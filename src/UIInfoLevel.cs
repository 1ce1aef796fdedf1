/// <summary>
/// The UI items of one level's panel (or of a category's panel) that the challenge list updates.
/// </summary>
public class UIInfoLevel {
	/// <summary>
	/// Only slots 0 to 2 exist; any other slot makes SetTrophies and GetTrophies throw
	/// IndexOutOfRangeException.
	/// </summary>
	UIItem[] trophies = new UIItem[3];
	/// <summary>
	/// Every reference here stays null until its setter runs, so each getter can return null.
	/// </summary>
	UIItem bcgImage;
	UIItem trophy;
	UIItem buttonPlay;
	UIItem buttonWater;
	UIItem buttonVip;
	UIItem buttonVipText;
	UIItem infoName;
	UIItem infoTimer;
	UIItem infoXP;

	/// <summary>
	/// Each setter replaces whatever item the field held before, keeping one item at a time.
	/// </summary>
	public void SetTrophies (UIItem item, int slot) { trophies [slot] = item; }
	public UIItem GetTrophies (int slot) { return trophies [slot]; }
	public void SetBCGImageItem (UIItem item) { bcgImage = item; }
	public UIItem GetBCGImageItem () { return bcgImage; }
	public void SetTrophy (UIItem item) { trophy = item; }
	public UIItem GetTrophy () { return trophy; }
	public void SetLevelButtonPlay (UIItem item) { buttonPlay = item; }
	public UIItem GetLevelButtonPlay () { return buttonPlay; }
	/// <summary>
	/// Setters and getters pair by field, not by name: SetLevelButtonLockWater fills what
	/// GetLevelButtonWater returns, and SetLevelButtonLockVip what GetLevelButtonVipCard returns.
	/// </summary>
	public void SetLevelButtonLockWater (UIItem item) { buttonWater = item; }
	public UIItem GetLevelButtonWater () { return buttonWater; }
	public void SetLevelButtonLockVip (UIItem item) { buttonVip = item; }
	public UIItem GetLevelButtonVipCard () { return buttonVip; }
	public void SetLevelButtonVIpText (UIItem item) { buttonVipText = item; }
	public UIItem GetLevelButtonVipText () { return buttonVipText; }
	public void SetLevelInfoName (UIItem item) { infoName = item; }
	public void SetLevelInfoTimer (UIItem item) { infoTimer = item; }
	public UIItem GetLevelInfoTimer () { return infoTimer; }
	public void SetLevelInfoXP (UIItem item) { infoXP = item; }
	public UIItem GetLevelInfoXP () { return infoXP; }
}
