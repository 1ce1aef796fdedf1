/*
 * Keeps the game's catalogue data in memory as one persistent instance: levels of three kinds,
 * balls, nationalities, shop items, texts, players, achievements and level groups, each in a
 * dictionary keyed by id. Init must run first, because it sets the static instance and the
 * MainLoader through which the XML and PlayerPrefs controllers are reached. LoadAllData fills the
 * dictionaries from XML. On a first run it then writes them all to PlayerPrefs; otherwise it loads
 * the saved copies over them. It finally hands the stored game values to PlayerDataHolder.
 * SaveData writes everything back, and the perfect-score counter unlocks two achievements and
 * saves when it reaches set counts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameDataHolder : MonoBehaviour 
{
	public const string adColonyAppVersion = "version:1.0,store:google";
	public const string adColonyAppID = "YOUR_ADCOLONY_APP_ID";
	public const string adColonyZoneID = "YOUR_ADCOLONY_ZONE_ID";
	public const string adColonyV4VC_ID = "YOUR_ADCOLONY_V4VC_ID";

	public static ELevelType levelType;
	public static int ID;
	
	public LevelHelper currentLevelHelper;
	public LevelResults lastResults;
	public int levelListPosition;

	private MainLoader mainLoader;
	
	public ELevelType currentLevelTypePlaying;
	public int currentLevelID;

	public Dictionary <int, Level> trainingLevels = new Dictionary<int, Level>();	
	public Dictionary <int, Level> challengeLevels = new Dictionary<int, Level>();
	public Dictionary <int, Level> tournamentLevels = new Dictionary<int, Level>();
	public Dictionary <int, Ball> allBalls = new Dictionary <int, Ball> ();
	public Dictionary <int, Nationality> nationalities = new Dictionary<int,Nationality>();
	public Dictionary <int, ShopItem> shopItems = new Dictionary<int,ShopItem>();
	public Dictionary <int, TextItem> texts = new Dictionary<int, TextItem>();
	public Dictionary <int, Player> players = new Dictionary<int, Player>();
	public ShopItem tapjoySettings;
	public ShopItem adColonySettings;
	public Dictionary <int, AchievementInfo> achievementInfoDict = new Dictionary<int, AchievementInfo>();
	public Dictionary <int, LevelGroup> levelGroups = new Dictionary<int, LevelGroup>();

	static int _sessionPerfectScores = 0;
	/// <summary>
	/// The setter needs instance set by Init and achievement ids 200 and 201 present in
	/// achievementInfoDict. It resets the counter to 0 after each unlock.
	/// </summary>
	public static int sessionPerfectScores 
	{
		get
		{
			return _sessionPerfectScores;
		}
		set
		{
			_sessionPerfectScores = value;
			// Worked example: with 200 still locked, the third perfect score unlocks 200 and
			// resets to 0. Later counts then pass 3 without effect and unlock 201 at 5.
			if(_sessionPerfectScores == 5 && !instance.achievementInfoDict[201].unlocked)
			{
				instance.achievementInfoDict[201].unlocked = true;
				instance.StartCoroutine(instance.SaveData());
				AnalGooglePlug.SendEventtoGoogle("Achievements_unlocked", "201", string.Empty, 0);
				_sessionPerfectScores = 0;
			}
			else if(_sessionPerfectScores == 3 && !instance.achievementInfoDict[200].unlocked)
			{
				instance.achievementInfoDict[200].unlocked = true;
				instance.StartCoroutine(instance.SaveData());
				AnalGooglePlug.SendEventtoGoogle("Achievements_unlocked", "200", string.Empty, 0);
				_sessionPerfectScores = 0;
			}
		}
	}
	
	public static GameDataHolder instance = null;
	
	/// <summary>
	/// DontDestroyOnLoad keeps this holder, and the static instance pointing at it, alive across
	/// scene loads.
	/// </summary>
	public void Init(MainLoader m)
	{
		instance = this;
		mainLoader = m;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Acts only when the level id is a tournament level. When no tournament is in progress, it
	/// marks one as started and fills the contestants with four random players.
	/// </summary>
	public void PrepareTournament(UIAction action)
	{
		bool needsToPrepare = false;
		bool needsToClean = false;
		if (tournamentLevels.ContainsKey (action.GetLevelID ())) {
			if (tournamentLevels [action.GetLevelID ()].GetTournamentInfo() == null) {
				needsToPrepare = true;
			} else if (tournamentLevels [action.GetLevelID ()].GetTournamentInfo().tournamentInProgress) {
				needsToClean = true;
			} else {
				needsToPrepare = true;
			} 
		}
		if (needsToPrepare) {
			tournamentLevels [action.GetLevelID ()].GetTournamentInfo().tournamentInProgress = true;
			tournamentLevels [action.GetLevelID ()].GetTournamentInfo().contestants = ChooseRandomPlayerForTournament ();
		}
		else if(needsToClean)
		{
				
		}
	}
	
	public Player[] ChooseRandomPlayerForTournament()
	{
		int[] choosedIDs = {-1,-1,-1,-1};
		Player[] choosedPlayers = new Player[4];
		// Up to 100 draws are made to collect four distinct ids; j counts filled slots and only
		// advances on an id not already chosen.
		for(int i=100,j=0;j<4 && i>0;i--)
		{
			// The int Range excludes its upper bound, so it gives 0 to Count - 1.
			int playerID = Random.Range (0, players.Count);
			bool alreadyChosen = false;
			// Slot j is the one being filled, so it is left out of the duplicate check.
			for(int k=0;k<4;k++)
			{
				if(k != j && choosedIDs[k] == playerID)
					alreadyChosen = true;
			}
			if(!alreadyChosen)
			{
				choosedIDs[j] = playerID;
				j++;
			}
		}
		// The chosen numbers are used as keys into players, which assumes players is keyed 0 to
		// Count - 1.
		for(int l=0;l<choosedIDs.Length;l++)
		{
			choosedPlayers[l]=players[choosedIDs[l]];
		}
		return choosedPlayers;

	}

	/// <summary>
	/// Prefixing string.Empty turns a null mainText into an empty string; an unknown id gives the
	/// literal "no text!".
	/// </summary>
	public string GetText (int id)
	{
		if (texts.ContainsKey (id))
			return string.Empty + texts [id].mainText;
		else
			return "no text!";
	}
	
	/// <summary>
	/// The accepted strings match the ELevelType member names; any other string, or an id missing
	/// from that dictionary, gives null.
	/// </summary>
	public Level GetLevel (int id, string type)
	{
		switch (type) {
		case "trainingLevel":
			if (trainingLevels.ContainsKey (id)) {
				return trainingLevels [id];
			} else {
				return null;
			}
		case "tournamentLevel":
			if (tournamentLevels.ContainsKey (id)) {
				return tournamentLevels [id];
			} else {
				return null;
			}
		case "challengeLevel":
			if (challengeLevels.ContainsKey (id)) {
				return challengeLevels [id];
			} else {
				return null;
			}

		default:
			return null;
		}
	}
	
	public Level GetLevel (int id, ELevelType type)
	{
		switch (type) {
    		case ELevelType.trainingLevel :
    			if (trainingLevels.ContainsKey (id)) {
    				return trainingLevels [id];
    			} else {
    				return null;
    			}	
    		case ELevelType.tournamentLevel :
				if (tournamentLevels.ContainsKey (id)) {
					return tournamentLevels [id];
				} else {
					return null;
				}
			case ELevelType.challengeLevel :
				if (challengeLevels.ContainsKey (id)) {
					return challengeLevels [id];
				} else {
					return null;
				}
		
			default:
				return null;
		}
	}

	public ShopItem GetShopItem(int id)
	{
		if (shopItems.ContainsKey (id))
		{
			return shopItems[id];
		}
		else
			return null;
	}

	/// <summary>
	/// Coroutine; the caller must yield on it, since each stage waits for nested coroutines to
	/// finish.
	/// </summary>
	public IEnumerator LoadAllData () {
		GameDataArgs gd = mainLoader.playerPrefsController.LoadGameData();
		
		// Read before the XML load, so a first run can stamp the save with the version of the
		// files it was seeded from.
		int filesVersion = mainLoader.xmlController.GetFilesVersion();
		
		yield return StartCoroutine (LoadDataFromXML());
		Loader.instance.UpdateLoadingText();
		// updateNumber -1 means no earlier save: the XML data just loaded is written to
		// PlayerPrefs as the starting state. Otherwise the saved data is loaded over the XML
		// values.
		if (gd.updateNumber == -1) {
			yield return StartCoroutine (SaveData());
			Loader.instance.UpdateLoadingText();
			gd.updateNumber = filesVersion;
		} else {
			yield return StartCoroutine (LoadDataFromPlayerPrefs());
		}
		
		// The game data is saved in both cases, so on a first run the new updateNumber is stored
		// before PlayerDataHolder reads it.
		mainLoader.playerPrefsController.SaveGameData (gd);
		mainLoader.playerDataHolder.LoadGameData (gd);
		mainLoader.playerDataHolder.LoadPlayerData ();
		
		yield return null;
	}
	
	/// <summary>
	/// Texts load before levels, shop items, nationalities and balls; each is a nested coroutine,
	/// so this finishes only when both are done.
	/// </summary>
	IEnumerator LoadDataFromXML()
	{
		yield return StartCoroutine(mainLoader.xmlController.LoadTexts(texts));
		yield return StartCoroutine(mainLoader.xmlController.LoadAllLevels(trainingLevels, tournamentLevels, challengeLevels, shopItems, nationalities, allBalls));
		yield return null;
	}
	
	IEnumerator LoadDataFromPlayerPrefs()
	{
		bool loadingState = false;
		int ID = 0;
		foreach (int id in instance.achievementInfoDict.Keys) {
			mainLoader.playerPrefsController.LoadAchievementInfo(id);
		}
		Loader.instance.UpdateLoadingText();
		ID = 0;
		// Texts load from id 0 upward and stop at the first id whose stored text is empty, so
		// saved text ids must be contiguous.
		while (!loadingState) {
			TextItem t = new TextItem ();
			string s = mainLoader.playerPrefsController.LoadTextData(ID);
			t.ID = ID;
			t.mainText = s;
			if (s == string.Empty)
			{
				loadingState = true;
				break;
			}
			texts[ID] = t;
			ID++;
		}
		// The yields between groups let the loading text refresh on a new frame.
		yield return null;
		Loader.instance.UpdateLoadingText();
		loadingState = false;
		ID = 0;
		// Each kind of level, the balls, the shop items and the level groups stop at the first id
		// that returns null.
		while (!loadingState) {
			Level l = mainLoader.playerPrefsController.LoadLevelData(ELevelType.challengeLevel, ID);
			if (l == null)
			{
				loadingState = true;
				break;
			}
			challengeLevels[ID] = l;
			ID++;
		}
		Level saved;
		for (ID = 0; (saved = mainLoader.playerPrefsController.LoadLevelData(ELevelType.trainingLevel, ID)) != null; ID++)
			trainingLevels[ID] = saved;
		for (ID = 0; (saved = mainLoader.playerPrefsController.LoadLevelData(ELevelType.tournamentLevel, ID)) != null; ID++)
			tournamentLevels[ID] = saved;
		yield return null;
		Loader.instance.UpdateLoadingText();
		loadingState = false;
		ID = 0;
		while (!loadingState) {
			Ball b = mainLoader.playerPrefsController.LoadBallData(ID);
			if (b == null)
			{
				loadingState = true;
				break;
			}
			allBalls[ID] = b;
			ID++;
		}
		ShopItem savedItem;
		for (ID = 0; (savedItem = mainLoader.playerPrefsController.LoadShopItemData(ID)) != null; ID++)
			shopItems[ID] = savedItem;
		LevelGroup savedGroup;
		for (ID = 0; (savedGroup = mainLoader.playerPrefsController.LoadLevelGroup(ID)) != null; ID++)
			levelGroups[ID] = savedGroup;
		yield return null;
		Loader.instance.UpdateLoadingText();
		yield return null;
		
	}
	
	/// <summary>
	/// All saving happens before the single yield, so StartCoroutine runs it completely within the
	/// call.
	/// </summary>
	public IEnumerator SaveData () {
		foreach (LevelGroup lg in levelGroups.Values) {
			mainLoader.playerPrefsController.SaveLevelGroup(lg);
		}

		foreach (TextItem t in texts.Values) {
			mainLoader.playerPrefsController.SaveTextData(t.GetID(), t.mainText);
		}
		
		// Each level is stamped with the type of the dictionary that holds it before saving. It is
		// then stored under the same type that LoadDataFromPlayerPrefs asks for.
		foreach (Level l in tournamentLevels.Values) {
			l.levelType = ELevelType.tournamentLevel;
			mainLoader.playerPrefsController.SaveLevelData(l);
		}

		foreach (Level l in trainingLevels.Values) {
			l.levelType = ELevelType.trainingLevel;
			mainLoader.playerPrefsController.SaveLevelData(l);
		}

		foreach (Level l in challengeLevels.Values) {
			l.levelType = ELevelType.challengeLevel;
			mainLoader.playerPrefsController.SaveLevelData(l);
		}
		foreach (Ball b in allBalls.Values) {
			mainLoader.playerPrefsController.SaveBallData(b);
		}
		foreach (ShopItem s in shopItems.Values) {
			mainLoader.playerPrefsController.SaveShopItemData(s);
		}
		
		foreach (AchievementInfo acI in achievementInfoDict.Values) {
			mainLoader.playerPrefsController.SaveAchievementInfo(acI);
		}
		// PlayerPrefs.Save flushes every key set above to persistent storage in one go.
		PlayerPrefs.Save();
		yield return null;
	}
}
