/// <summary>
/// Kinds of Tapjoy views: offerwall, full-screen ad, daily reward ad, and video ad.
/// </summary>
public enum TapjoyViewType
{
	OFFERWALL,
	FULL_SCREEN_AD,
	DAILY_REWARD_AD,
	VIDEO_AD
}
