/// <summary>
/// Two values: male and female.
/// </summary>
public enum Gender
{
	Male,
	Female
}
