/// <summary>
/// Control kinds: none, a plain button, or a list button.
/// </summary>
public enum EControlType
{
	none,
	button,
	listButton	
}
