/// <summary>
/// Reward kinds; REWARD_TYPES_COUNT is last, so its value equals the number of members before it.
/// </summary>
public enum ERewardType
{
	none,

	water,
	vipCard,
	BonusBall,
	FireBall,
	RocketBall,
	GhostBall,
	SmallBall,
	FatBall,
	QuickBall,
	REWARD_TYPES_COUNT
}
