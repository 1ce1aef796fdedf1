/// <summary>
/// Round result: play continues, the round is won, or it is lost.
/// </summary>
public enum EGamePlayWinState
{
	continuePlay,
	won,
	lost
}
