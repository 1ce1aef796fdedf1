/// <summary>
/// Text size steps with explicit values; no member uses 4.
/// </summary>
public enum ETextSize
{
	mini = 1,
	small = 2,
	normal = 3,
	large = 5,
	extraLarge = 6,
	s = 7
}
