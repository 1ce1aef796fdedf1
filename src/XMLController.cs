/*
 * Parses the game's XML data once in Init, then copies its sections through coroutines into the
 * dictionaries passed in and into GameDataHolder.instance's own collections. Init must run first,
 * because every other method reads data. Most ids are the target dictionary's count at insertion,
 * so with empty dictionaries they follow document order from 0; achievements use their id
 * attribute instead. Numeric attributes go through Int, so an absent one reads as 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the game's data from Resources/XML/gameData.xml.
/// </summary>
public class XMLController : MonoBehaviour {
	XmlElement data;

	public void Init (MainLoader m) {
		XmlDocument doc = new XmlDocument ();
		// If the resource is missing, the cast yields null and reading text throws
		// NullReferenceException.
		doc.LoadXml (((TextAsset)Resources.Load ("XML/gameData", typeof(TextAsset))).text);
		data = doc.DocumentElement;
	}

	public int GetFilesVersion () {
		// This is the root's version attribute, or 0 when it is absent.
		return Int (data, "version");
	}

	public IEnumerator LoadTexts (Dictionary<int, TextItem> texts) {
		foreach (XmlElement e in data.SelectNodes ("texts/text")) {
			TextItem t = new TextItem ();
			// Three text elements read into an empty dictionary get IDs 0, 1 and 2.
			t.ID = texts.Count;
			t.mainText = e.InnerText;
			texts [t.ID] = t;
		}
		yield return null;
	}

	/// <summary>
	/// Also fills what GameDataHolder reads but no loader call passes: level groups, achievements,
	/// players and the free items' settings.
	/// </summary>
	public IEnumerator LoadAllLevels (Dictionary<int, Level> trainingLevels, Dictionary<int, Level> tournamentLevels, Dictionary<int, Level> challengeLevels,
		Dictionary<int, ShopItem> shopItems, Dictionary<int, Nationality> nationalities, Dictionary<int, Ball> allBalls) {
		GameDataHolder holder = GameDataHolder.instance;
		foreach (XmlElement g in data.SelectNodes ("challenge/group")) {
			LevelGroup group = new LevelGroup ();
			// Challenge levels are numbered across all groups: a group of two levels followed by a
			// group of one gives level IDs 0, 1 and 2.
			group.ID = holder.levelGroups.Count;
			group.name = g.GetAttribute ("name");
			holder.levelGroups [group.ID] = group;
			foreach (XmlElement e in g.SelectNodes ("level"))
				ReadLevel (e, ELevelType.challengeLevel, challengeLevels).group = group.ID;
		}
		foreach (XmlElement e in data.SelectNodes ("training/level"))
			ReadLevel (e, ELevelType.trainingLevel, trainingLevels);
		foreach (XmlElement e in data.SelectNodes ("tournament/level"))
			ReadLevel (e, ELevelType.tournamentLevel, tournamentLevels);
		yield return null;

		// The free items' settings take group 0, and page items start at group 1.
		holder.adColonySettings = ReadShopItem ((XmlElement)data.SelectSingleNode ("shop/adColony"), 0);
		holder.tapjoySettings = ReadShopItem ((XmlElement)data.SelectSingleNode ("shop/tapjoy"), 0);
		int page = 1;
		foreach (XmlElement p in data.SelectNodes ("shop/page")) {
			foreach (XmlElement e in p.SelectNodes ("item")) {
				ShopItem s = ReadShopItem (e, page);
				// Shop IDs keep counting across pages instead of restarting on each page.
				s.ID = shopItems.Count;
				shopItems [s.ID] = s;
			}
			page++;
		}

		foreach (XmlElement e in data.SelectNodes ("nationalities/nationality")) {
			Nationality n = new Nationality ();
			n.ID = nationalities.Count;
			n.name = e.GetAttribute ("name");
			n.texturePath = e.GetAttribute ("flag");
			nationalities [n.ID] = n;
		}
		foreach (XmlElement e in data.SelectNodes ("balls/ball")) {
			Ball b = new Ball ();
			b.ID = allBalls.Count;
			b.name = e.GetAttribute ("name");
			b.texturePath = e.GetAttribute ("texture");
			allBalls [b.ID] = b;
		}
		foreach (XmlElement e in data.SelectNodes ("achievements/achievement")) {
			AchievementInfo a = new AchievementInfo ();
			// Achievements are keyed by their id attribute, so a repeated id replaces the earlier
			// entry.
			a.ID = Int (e, "id");
			a.name = e.GetAttribute ("name");
			a.description = e.GetAttribute ("description");
			// Enum.Parse is case-sensitive and throws ArgumentException on an empty or unknown
			// name.
			a.reward = (ERewardType)Enum.Parse (typeof(ERewardType), e.GetAttribute ("reward"));
			a.rewardCount = Int (e, "rewardCount");
			a.points = Int (e, "points");
			holder.achievementInfoDict [a.ID] = a;
		}
		foreach (XmlElement e in data.SelectNodes ("players/player")) {
			Player p = new Player ();
			p.ID = holder.players.Count;
			p.playerName = e.GetAttribute ("name");
			p.nationalityID = Int (e, "nationality");
			holder.players [p.ID] = p;
		}
		yield return null;
	}

	static int Int (XmlElement e, string attribute) {
		string s = e.GetAttribute (attribute);
		// GetAttribute returns an empty string for an absent attribute, which gives 0; non-numeric
		// text throws FormatException and out-of-range values throw OverflowException.
		return s == string.Empty ? 0 : int.Parse (s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A level takes the next free id of its kind; one that needs points starts locked by them.
	/// </summary>
	static Level ReadLevel (XmlElement e, ELevelType type, Dictionary<int, Level> levels) {
		Level l = new Level ();
		l.ID = levels.Count;
		l.levelType = type;
		l.name = e.GetAttribute ("name");
		l.texture = e.GetAttribute ("texture");
		l.maxShots = Int (e, "maxShots");
		l.requiredPoints = Int (e, "requiredPoints");
		// A missing or zero requiredPoints leaves the level unlocked.
		l.isLockedByPoints = l.requiredPoints > 0;
		l.costToUnlockWater = Int (e, "water");
		l.sumOfCostVip = Int (e, "vip");
		l.lockMinutes = Int (e, "lockMinutes");
		ReadReward (e.GetAttribute ("bronze"), out l.challengeBronzeRewardID, out l.challengeBronzeRewardCount);
		ReadReward (e.GetAttribute ("silver"), out l.challengeSilverRewardID, out l.challengeSilverRewardCount);
		ReadReward (e.GetAttribute ("gold"), out l.challengeGoldRewardID, out l.challengeGoldRewardCount);
		levels [l.ID] = l;
		return l;
	}

	/// <summary>
	/// "ERewardType count"; an empty text is no reward.
	/// </summary>
	static void ReadReward (string s, out ERewardType type, out int count) {
		// Empty parts are dropped, so extra spaces do not matter: a type name followed by 5 gives
		// that type with count 5, a lone name gives count 0, and empty text gives none and 0.
		string[] parts = s.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		type = parts.Length > 0 ? (ERewardType)Enum.Parse (typeof(ERewardType), parts [0]) : ERewardType.none;
		count = parts.Length > 1 ? int.Parse (parts [1], CultureInfo.InvariantCulture) : 0;
	}

	static ShopItem ReadShopItem (XmlElement e, int group) {
		// ID is left for the caller to set; an absent storeID reads as the empty string, which
		// ShopItemUI prices in VIP or as free.
		ShopItem s = new ShopItem ();
		s.group = group;
		s.name = e.GetAttribute ("name");
		s.itemType = (EShopItemType)Enum.Parse (typeof(EShopItemType), e.GetAttribute ("type"));
		s.count = Int (e, "count");
		s.price = Int (e, "price");
		s.storeID = e.GetAttribute ("storeID");
		s.texturePath = e.GetAttribute ("texture");
		return s;
	}
}
