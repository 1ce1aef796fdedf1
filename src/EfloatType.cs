/// <summary>
/// Float direction: none, left, or right.
/// </summary>
public enum EfloatType
{
	none,
	floatLeft,
	floatRight
}
