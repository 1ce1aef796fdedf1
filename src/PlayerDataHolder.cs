/*
 * Holds the player's own state: the Player object, water bottles, global score and premium points.
 * Premium points are kept in the billing library's VIP currency rather than a field. Init sets the
 * static instance and waits for GameDataHolder's level groups before reading one unlocked flag per
 * group from PlayerPrefs. GameDataHolder.LoadAllData calls LoadGameData and then LoadPlayerData.
 * The change methods update values and save them at once through the PlayerPrefs controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class PlayerDataHolder : MonoBehaviour {
	public static PlayerDataHolder instance;
	public List <TextMesh> scoresObjectsPremiumPoints = new List<TextMesh>();
	public List <TextMesh> scoresObjectsWaterBottles = new List<TextMesh>();
	public List <TextMesh> scoresObjectsGlobalScore = new List<TextMesh>();
	public int updateNumber;
	public int waterBottles;
	public int globalScore;
	
	public Player player;
	
	public bool[] alreadyUnlockedGroups;
	
	private MainLoader mainLoader;
	
	/// <summary>
	/// The setter moves the VIP balance by the difference: with a balance of 10, setting 15 credits
	/// 5 and setting 7 debits 3.
	/// </summary>
	public int premiumPoints
	{
		get{
			return (int) Unibiller.GetCurrencyBalance("VIP");
		}
		set{
			if (value > Unibiller.GetCurrencyBalance("VIP"))
				Unibiller.CreditBalance("VIP", value - Unibiller.GetCurrencyBalance("VIP"));
			else
				Unibiller.DebitBalance("VIP", Unibiller.GetCurrencyBalance("VIP") - value);
		}
	}
	
	public void Init (MainLoader m) {
		instance = this;
		mainLoader = m;
		StartCoroutine (AlreadyUnlockedGroupsC ());
	}
	
	/// <summary>
	/// Waits frame by frame until GameDataHolder exists and has at least one level group, so the
	/// array length matches the loaded groups.
	/// </summary>
	IEnumerator AlreadyUnlockedGroupsC () {
		while(GameDataHolder.instance == null)
			yield return null;
		while(GameDataHolder.instance.levelGroups == null)
			yield return null;
		while(GameDataHolder.instance.levelGroups.Count <= 0)
			yield return null;
		
		Loader.instance.UpdateLoadingText();
		alreadyUnlockedGroups = new bool[GameDataHolder.instance.levelGroups.Count];
		for (int i=0; i<alreadyUnlockedGroups.Length; i++) {
			// A stored 0 or a missing key reads as locked; any other value reads as unlocked.
			alreadyUnlockedGroups[i] = PlayerPrefs.GetInt("player.alreadyUnlockedGroups." + i) == 0? false :true;
		}
	}
	
	public void LoadGameData (GameDataArgs g) {
		updateNumber = g.updateNumber;
		premiumPoints = g.premiumPoints;
		waterBottles = g.waterBottles;
		globalScore = g.globalScore;
	}
	
	/// <summary>
	/// With no saved player, a new human player is created and saved at once; the nationality is
	/// then applied in either case.
	/// </summary>
	public void LoadPlayerData () {	
		player = mainLoader.playerPrefsController.LoadPlayerData();
		
		if (player == null) {
			player = new Player ();
			player.isHumanPlayer = true;
			mainLoader.playerPrefsController.SavePlayerData(player);
		}
		
		player.PrepareNationality(mainLoader.GetComponent<Nationalities>());
		player.ChangeNationality(Nationalities.instance, (ENationalityType)(player.nationalityID));
	}
	
	public void AddScorePremiumTextMesh(TextMesh t) {
		scoresObjectsPremiumPoints.Add (t);
	}

	public void AddScoreWaterTextMesh(TextMesh t) {
		scoresObjectsWaterBottles.Add (t);
	}
	
	public void AddScoreGlobalTextMesh(TextMesh t) {
		scoresObjectsGlobalScore.Add (t);
	}
	
	public void SaveVIPWaterScoreData()
	{
		PlayerPrefs.SetInt("globalScore", globalScore);
		PlayerPrefs.SetInt("waterBottles", waterBottles);
		PlayerPrefs.SetInt("premiumPoints", premiumPoints);
	}
	
	/// <summary>
	/// Arguments are deltas added to the current values; updateNumber is reread from the save so it
	/// stays unchanged. Example: ChangeGlobalScores(w: 2) adds two bottles and saves.
	/// </summary>
	public void ChangeGlobalScores(int g = 0, int w = 0, int p = 0)
	{
		globalScore += g;
		waterBottles += w;
		premiumPoints += p;
		GameDataArgs dat = new GameDataArgs();
		dat.updateNumber = mainLoader.playerPrefsController.LoadGameData ().updateNumber;
		dat.globalScore = globalScore;
		dat.premiumPoints = premiumPoints;
		dat.waterBottles = waterBottles;
		mainLoader.playerPrefsController.SaveGameData(dat);

		if (RatingManager.ShouldShow()) RatingPopup.Create();
	}

	/// <summary>
	/// Adds quantity (negative to spend) to the count for ballID, creating the entry if needed,
	/// clamps at 0 and saves. Example: 1 ball with quantity -3 leaves 0, which is returned.
	/// </summary>
	public int ChangeBalls(BallType ballID, int quantity = 0)
	{
		if (player.myBalls == null) {
			player.myBalls = new Dictionary<BallType, int>();
		}
		if (player.myBalls.ContainsKey(ballID)) {
			player.myBalls[ballID] += quantity;
		} else {
			player.myBalls.Add(ballID, quantity);
		}
		if (player.myBalls[ballID] < 0)
			player.myBalls[ballID] = 0;
		mainLoader.playerPrefsController.SavePlayerData (player);
		return player.myBalls [ballID];
	}
}
