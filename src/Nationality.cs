/// <summary>
/// A nationality from the game data, with its name and texture.
/// </summary>
public class Nationality {
	public int ID;
	public string name;
	public string texturePath;
}
