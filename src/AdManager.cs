using MIVEFEN.MoPubLib;

/// <summary>
/// Interstitial and rewarded video ads through MoPub.
/// </summary>
public class AdManager {
	const string interstitialAdUnit = "YOUR_MOPUB_INTERSTITIAL_ID";
	const string rewardedVideoAdUnit = "YOUR_MOPUB_REWARDED_VIDEO_ID";

	static AdManager _instance;
	static int gameCounter;

	public static AdManager Instance {
		get {
			if (_instance == null)
				_instance = new AdManager ();
			return _instance;
		}
	}

	/// <summary>
	/// Asks for the first interstitial and rewarded video, so they can be ready when needed.
	/// </summary>
	public void Init () {
		MoPub.RequestInterstitialAd (interstitialAdUnit);
		MoPub.RequestRewardedVideo (rewardedVideoAdUnit);
		PopupHelper.ePopupHelper_RewardAd += ShowRewardedVideo;
		MoPubManager.onRewardedVideoReceivedRewardEvent += RewardedVideoWatched;
	}

	void ShowRewardedVideo () {
		MoPub.ShowRewardedVideo (rewardedVideoAdUnit);
	}

	/// <summary>
	/// The 2 water bottles that PopupHelper.MopubRewardedVideo offers, then the next video.
	/// </summary>
	void RewardedVideoWatched (string adUnitId) {
		PlayerDataHolder.instance.ChangeGlobalScores (0, 2);
		PlayerInfoController.UpdateAll ();
		PopupHelper.MoPubThanks ();
		MoPub.RequestRewardedVideo (rewardedVideoAdUnit);
	}

	/// <summary>
	/// Counts the games played since the last interstitial.
	/// </summary>
	public static void ResetGameCounter () {
		gameCounter = 0;
	}

	/// <summary>
	/// Shows the interstitial if one has loaded; false while none is ready.
	/// </summary>
	public static bool TryShowEntryInterstitial () {
		if (!MoPub.IsInterstitialReady (interstitialAdUnit))
			return false;
		MoPub.ShowInterstitialAd (interstitialAdUnit);
		return true;
	}

	public static bool IsRewardedVideoReady () {
		return MoPub.HasRewardedVideo (rewardedVideoAdUnit);
	}
}
