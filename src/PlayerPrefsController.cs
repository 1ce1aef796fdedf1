using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Saves the game data and the player's progress in PlayerPrefs. Levels, balls, shop items and
/// level groups are kept as JSON; a level also keeps its trophies under "LevelTrophies" and its
/// points lock under "Locked" (0 while locked) + type + id, which the start-up reads.
/// </summary>
public class PlayerPrefsController : MonoBehaviour {

	static PlayerPrefsController () {
		// LitJson cannot write or read a TimeSpan by itself.
		JsonMapper.RegisterExporter<TimeSpan> ((t, w) => w.Write (t.Ticks));
		JsonMapper.RegisterImporter<long, TimeSpan> (t => new TimeSpan (t));
		JsonMapper.RegisterImporter<int, TimeSpan> (t => new TimeSpan (t));
	}

	public GameDataArgs LoadGameData () {
		GameDataArgs g = new GameDataArgs ();
		g.updateNumber = PlayerPrefs.GetInt ("updateNumber", -1);
		g.premiumPoints = PlayerPrefs.GetInt ("premiumPoints");
		g.waterBottles = PlayerPrefs.GetInt ("waterBottles");
		g.globalScore = PlayerPrefs.GetInt ("globalScore");
		return g;
	}

	public void SaveGameData (GameDataArgs g) {
		PlayerPrefs.SetInt ("updateNumber", g.updateNumber);
		PlayerPrefs.SetInt ("premiumPoints", g.premiumPoints);
		PlayerPrefs.SetInt ("waterBottles", g.waterBottles);
		PlayerPrefs.SetInt ("globalScore", g.globalScore);
	}

	public void SaveLevelGroup (LevelGroup lg) {
		PlayerPrefs.SetString ("LevelGroup" + lg.ID, JsonMapper.ToJson (lg));
	}

	public void SaveTextData (int id, string text) {
		PlayerPrefs.SetString ("Text" + id, text);
	}

	/// <summary>
	/// Empty past the last saved text.
	/// </summary>
	public string LoadTextData (int id) {
		return PlayerPrefs.GetString ("Text" + id, string.Empty);
	}

	public void SaveLevelData (Level l) {
		PlayerPrefs.SetString ("Level" + l.levelType + l.ID, JsonMapper.ToJson (l));
		PlayerPrefs.SetInt ("LevelTrophies" + l.levelType + l.ID, l.scoreTrophies);
		PlayerPrefs.SetInt ("Locked" + l.levelType + l.ID, l.isLockedByPoints ? 0 : 1);
	}

	/// <summary>
	/// Null past the last saved level.
	/// </summary>
	public Level LoadLevelData (ELevelType type, int id) {
		return Load<Level> ("Level" + type + id);
	}

	public void SaveBallData (Ball b) {
		PlayerPrefs.SetString ("Ball" + b.ID, JsonMapper.ToJson (b));
	}

	public Ball LoadBallData (int id) {
		return Load<Ball> ("Ball" + id);
	}

	public void SaveShopItemData (ShopItem s) {
		PlayerPrefs.SetString ("ShopItem" + s.ID, JsonMapper.ToJson (s));
	}

	public ShopItem LoadShopItemData (int id) {
		return Load<ShopItem> ("ShopItem" + id);
	}

	public LevelGroup LoadLevelGroup (int id) {
		return Load<LevelGroup> ("LevelGroup" + id);
	}

	public void SaveAchievementInfo (AchievementInfo a) {
		PlayerPrefs.SetInt ("AchievementUnlocked" + a.ID, a.unlocked ? 1 : 0);
		PlayerPrefs.SetInt ("AchievementClaimed" + a.ID, a.rewardClaimed ? 1 : 0);
	}

	/// <summary>
	/// Puts the saved state into the achievement that the game data already holds.
	/// </summary>
	public void LoadAchievementInfo (int id) {
		AchievementInfo a = GameDataHolder.instance.achievementInfoDict [id];
		a.unlocked = PlayerPrefs.GetInt ("AchievementUnlocked" + id) == 1;
		a.rewardClaimed = PlayerPrefs.GetInt ("AchievementClaimed" + id) == 1;
	}

	/// <summary>
	/// Null until the player has been saved.
	/// </summary>
	public Player LoadPlayerData () {
		if (!PlayerPrefs.HasKey ("player.name"))
			return null;
		Player p = new Player ();
		p.isHumanPlayer = true;
		p.playerName = PlayerPrefs.GetString ("player.name");
		p.nationalityID = PlayerPrefs.GetInt ("player.nationality");
		foreach (BallType b in Enum.GetValues (typeof(BallType))) {
			if (PlayerPrefs.HasKey ("player.balls." + b))
				p.myBalls [b] = PlayerPrefs.GetInt ("player.balls." + b);
		}
		return p;
	}

	public void SavePlayerData (Player p) {
		PlayerPrefs.SetString ("player.name", p.playerName);
		PlayerPrefs.SetInt ("player.nationality", p.nationalityID);
		foreach (KeyValuePair<BallType, int> b in p.myBalls)
			PlayerPrefs.SetInt ("player.balls." + b.Key, b.Value);
	}

	static T Load<T> (string key) where T : class {
		string json = PlayerPrefs.GetString (key, string.Empty);
		return json == string.Empty ? null : JsonMapper.ToObject<T> (json);
	}
}
