/*
 * Holds the outcome of one played level: win flag, scores, aims, shots and gold, silver and bronze
 * rewards.
 */
using UnityEngine;

public class LevelResults {
	public bool won;
	public int score;
	public int bestScore;
	public int aims;
	public int shots;
	public ERewardType rewardGoldType;
	public ERewardType rewardSilverType;
	public ERewardType rewardBronzeType;
	public int rewardGoldNum;
	public int rewardSilverNum;
	public int rewardBronzeNum;
	public int levelID;
}
