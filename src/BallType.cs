/// <summary>
/// Ball kinds; values 1 and 2 are unused, and Bonus starts at 3.
/// </summary>
public enum BallType
{
	Basic = 0,

	Bonus = 3,
	Fire = 4,
	Rocket = 5,
	Ghost = 6,
	Small = 7,
	Fat = 8,
	Quick = 9

}
