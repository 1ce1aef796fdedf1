using System;

/// <summary>
/// A training, tournament or challenge level. Challenge levels sit in a group (category), can be
/// locked by points until the player's global score reaches requiredPoints, and are locked by time
/// for lockMinutes after being played (skipped with costToUnlockWater water bottles, or unlocked
/// with sumOfCostVip VIP cards).
/// </summary>
public class Level {
	public int ID;
	public int group;
	public ELevelType levelType;
	public string name;
	public string texture;
	public int maxShots;
	public int requiredPoints;
	public int costToUnlockWater;
	public int sumOfCostVip;
	public int lockMinutes;
	public int scoreTrophies;
	public bool isLockedByPoints;
	public bool isLockedByTime;
	public long timeLockEnd;
	public TimeSpan span;

	public ERewardType challengeBronzeRewardID;
	public int challengeBronzeRewardCount;
	public ERewardType challengeSilverRewardID;
	public int challengeSilverRewardCount;
	public ERewardType challengeGoldRewardID;
	public int challengeGoldRewardCount;

	TournamentInfo tournamentInfo;

	/// <summary>
	/// Share of the three trophies won, in percent.
	/// </summary>
	public float progresPercent {
		get { return scoreTrophies * 100f / 3f; }
	}

	public string GetName () {
		return name;
	}

	public string GetLevelTextureAsString () {
		return texture;
	}

	/// <summary>
	/// startLock starts the wait of lockMinutes from now and saves it; either way span and
	/// isLockedByTime are brought up to date.
	/// </summary>
	public void TimeLockCheck (bool startLock) {
		if (startLock) {
			timeLockEnd = DateTime.Now.AddMinutes (lockMinutes).Ticks;
			MainLoader.instance.playerPrefsController.SaveLevelData (this);
		}
		span = new DateTime (timeLockEnd) - DateTime.Now;
		isLockedByTime = span > TimeSpan.Zero;
		if (!isLockedByTime)
			span = TimeSpan.Zero;
	}

	public TournamentInfo GetTournamentInfo () {
		if (tournamentInfo == null)
			tournamentInfo = new TournamentInfo ();
		return tournamentInfo;
	}
}

public class TournamentInfo {
	public bool tournamentInProgress;
	public Player[] contestants;
}
