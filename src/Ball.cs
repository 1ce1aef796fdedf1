/// <summary>
/// A reward ball; allBalls is keyed by its reward type minus 3.
/// </summary>
public class Ball {
	public int ID;
	public string name;
	public string texturePath;
}
