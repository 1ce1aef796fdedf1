/// <summary>
/// Serializable list of screens and level kinds, from the main menu to level selection.
/// </summary>
[System.Serializable]
public enum ELevelType
{
	none,
	mainMenu,
	trainingLevel,
	tournamentLevel,
	challengeLevel,
	shop,
	playerSelection,
	settings,
	trainingMenu,
	tournamentMenu,
	challengeMenu,
	playMenu,
	eliminationMenu,
	ballMenu,
	achievements,
	openID,
	levelSelection

}
