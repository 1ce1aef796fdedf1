/// <summary>
/// A category of challenge levels.
/// </summary>
public class LevelGroup {
	public int ID;
	public string name;
}
