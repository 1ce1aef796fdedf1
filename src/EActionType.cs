/// <summary>
/// Actions: none, open an ID, open or close its popup, off, on, toggle.
/// </summary>
public enum EActionType
{
	none,
	openID,
	openIDPopup,
	closeIDpopup,
	off,
	on,
	toggle
}
