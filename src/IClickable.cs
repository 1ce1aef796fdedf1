/// <summary>
/// Implemented by objects that respond to a click.
/// </summary>
public interface IClickable 
{
	void OnClick();
}
