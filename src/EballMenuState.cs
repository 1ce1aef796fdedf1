/// <summary>
/// Ball menu lifecycle: not built, closed, opened, or moving between the two.
/// </summary>
public enum EballMenuState
{
	notBuilded,
	closed,
	opened,
	closing,
	opening
}
