/// <summary>
/// Screen kinds: home, play, shop, player, settings, and popup.
/// </summary>
public enum EscreenSize
{
	home,
	play,
	shop,
	player,
	settings,
	popup
}
