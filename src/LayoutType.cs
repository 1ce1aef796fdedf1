/// <summary>
/// Layout direction: horizontal or vertical.
/// </summary>
public enum LayoutType
{
	horizontal,
	vertical
}
