/// <summary>
/// Implemented by objects that refresh their UI on request.
/// </summary>
public interface IUIUpdatable
{
	void UpdateUI();
}
