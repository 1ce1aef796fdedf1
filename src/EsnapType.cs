/// <summary>
/// Nine anchor points: upper, middle and lower rows, each left, center, or right.
/// </summary>
public enum EsnapType
{
	upperLeft,
	upperCenter,
	upperRight,
	middleLeft,
	middleCenter,
	middleRight,
	lowerLeft,
	lowerCenter,
	lowerRight
}
