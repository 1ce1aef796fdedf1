using System.Collections.Generic;

/// <summary>
/// The human player, or a computer contestant of a tournament.
/// </summary>
public class Player {
	public int ID;
	public string playerName = "Player";
	public int nationalityID;
	public bool isHumanPlayer;
	public Dictionary<BallType, int> myBalls = new Dictionary<BallType, int> ();
	public Nationality nationality;

	/// <summary>
	/// Looks up the Nationality of the saved nationalityID.
	/// </summary>
	public void PrepareNationality (Nationalities n) {
		nationality = n.GetNationality ((ENationalityType)nationalityID);
	}

	public void ChangeNationality (Nationalities n, ENationalityType type) {
		nationalityID = (int)type;
		nationality = n.GetNationality (type);
	}
}
