/// <summary>
/// The player's saved totals; updateNumber is -1 while nothing has been saved.
/// </summary>
public class GameDataArgs {
	public int updateNumber = -1;
	public int premiumPoints;
	public int waterBottles;
	public int globalScore;
}
