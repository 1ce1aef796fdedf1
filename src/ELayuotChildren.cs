/// <summary>
/// Child layout: left, center or right horizontally, or up, center or down vertically.
/// </summary>
public enum ELayuotChildren
{
	none,
	leftHorizontal,
	centerHorizontal,
	rightHorizontal,
	upVertical,
	centerVertical,
	downVertical
}
