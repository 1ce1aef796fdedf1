using System;
using UnityEngine;

public class PlayerPrefsController : MonoBehaviour {

	public GameDataArgs LoadGameData () { throw new NotImplementedException ("see issue [B]"); }
	public void SaveGameData (GameDataArgs g) { throw new NotImplementedException ("see issue [B]"); }
	public void SaveLevelGroup (LevelGroup lg) { throw new NotImplementedException ("see issue [B]"); }
	public void SaveTextData (int id, string text) { throw new NotImplementedException ("see issue [B]"); }
	public string LoadTextData (int id) { throw new NotImplementedException ("see issue [B]"); }
	public void SaveLevelData (Level l) { throw new NotImplementedException ("see issue [B]"); }
	public Level LoadLevelData (ELevelType type, int id) { throw new NotImplementedException ("see issue [B]"); }
	public void SaveBallData (Ball b) { throw new NotImplementedException ("see issue [B]"); }
	public Ball LoadBallData (int id) { throw new NotImplementedException ("see issue [B]"); }
	public void SaveShopItemData (ShopItem s) { throw new NotImplementedException ("see issue [B]"); }
	public void SaveAchievementInfo (AchievementInfo a) { throw new NotImplementedException ("see issue [B]"); }
	public void LoadAchievementInfo (int id) { throw new NotImplementedException ("see issue [B]"); }
	public Player LoadPlayerData () { throw new NotImplementedException ("see issue [B]"); }
	public void SavePlayerData (Player p) { throw new NotImplementedException ("see issue [B]"); }
}
