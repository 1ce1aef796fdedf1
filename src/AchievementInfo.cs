/*
 * Plain data for one achievement: its text, reward, points and unlock state.
 */
using UnityEngine;

public class AchievementInfo {
	public int ID;
	public string name;
	public string description;
	public ERewardType reward;
	public int rewardCount;
	public int points;
	public bool unlocked;
	public bool rewardClaimed;
}
