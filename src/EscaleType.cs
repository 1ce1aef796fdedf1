/// <summary>
/// Scale directions along X, Y or both, each either up or down.
/// </summary>
public enum EscaleType
{
	none,
	scaleXUp,
	scaleYUp,
	scaleXYUp,
	scaleXDown,
	scaleYDown,
	scaleXYDown
}
