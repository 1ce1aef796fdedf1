/// <summary>
/// Movement paths: none, vertical, horizontal, or circular.
/// </summary>
public enum MovementType
{
	none,
	vertical,
	horisontal,
	circle
}
