using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XMLController : MonoBehaviour {

	public void Init (MainLoader m) {
		throw new NotImplementedException ("see issue [B]");
	}

	public int GetFilesVersion () {
		throw new NotImplementedException ("see issue [B]");
	}

	public IEnumerator LoadTexts (Dictionary<int, TextItem> texts) {
		throw new NotImplementedException ("see issue [B]");
	}

	public IEnumerator LoadAllLevels (Dictionary<int, Level> trainingLevels, Dictionary<int, Level> tournamentLevels, Dictionary<int, Level> challengeLevels,
		Dictionary<int, ShopItem> shopItems, Dictionary<int, Nationality> nationalities, Dictionary<int, Ball> allBalls) {
		throw new NotImplementedException ("see issue [B]");
	}
}
