using UnityEngine;

/// <summary>
/// Sits beside MainLoader; hands out the nationalities that the game data loaded.
/// </summary>
public class Nationalities : MonoBehaviour {
	public static Nationalities instance;

	void Awake () {
		instance = this;
	}

	public Nationality GetNationality (ENationalityType type) {
		return GameDataHolder.instance.nationalities [(int)type];
	}
}
