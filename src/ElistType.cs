/// <summary>
/// List direction: vertical or horizontal.
/// </summary>
public enum ElistType
{
	vertical,
	horizontal
}
