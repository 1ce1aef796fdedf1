/// <summary>
/// Panel kinds: text, button, belkaDuza and belkaMala.
/// </summary>
public enum EpanelType
{
	text,
	button,
	belkaDuza,
	belkaMala
}
