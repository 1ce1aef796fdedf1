/// <summary>
/// Text scaling: none, or along X, Y or both.
/// </summary>
public enum ETextScaleType
{
	none,
	scaleX,
	scaleY,
	scaleXY
}
