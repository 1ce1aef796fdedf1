/// <summary>
/// Easing curves: none, cubic ease-out, quintic or quadratic ease-in-out.
/// </summary>
public enum EEasingType
{
	none,
	CubicEaseOut,
	QuintEaseInOut,
	QuadEaseInOut
}
