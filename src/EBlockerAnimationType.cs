/// <summary>
/// Blocker animations: none, rotate, rotate around, or move.
/// </summary>
public enum EBlockerAnimationType
{
	none,
	rotate,
	rotateAround,
	move
}
