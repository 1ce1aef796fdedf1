	
/// <summary>
/// Game mode: shooting or keeping.
/// </summary>
public enum EgameType
{
	shooting,
	keeping
}
