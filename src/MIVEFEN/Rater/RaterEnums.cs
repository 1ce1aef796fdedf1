/*
 * Outcomes of a rating prompt, and the results a request to show it can return.
 */
namespace MIVEFEN.Rater
{
	public enum RaterResult
	{
		NotShown,
		Later,
		Low,
		High,
		CameBackAfterHigh
	}

	public enum RaterShowResult
	{
		Ok,
		AlreadyShown,
		InactiveTrigger,
		AlreadyRated,
		IsNotEnabled,
		ConditionsNotSatisfied,
		ConfigBeingDownloaded,
		WindowNotReady,
		SkippedTooMuchTimes
	}

}
