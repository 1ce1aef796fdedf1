using System.Collections;
using MIVEFEN.Rater.Example;
using UnityEngine;

/// <summary>
/// Plays a challenge level: each swipe shoots the ball at the goal, and after the last shot the
/// trophies are won, one per third of the shots scored.
/// </summary>
public class LevelController : MonoBehaviour {
	const float flightTime = 1f;

	public MainLoader mainLoader;
	public Level thisLevel;
	public int shotsLeft;
	public GameObject shooter;
	public Vector3 shooterStartPosition;
	public Transform ball;
	public GameObject winLooseInfo;

	int goals;
	Vector3 ballStartPosition;

	void Start () {
		mainLoader = MainLoader.instance;
		thisLevel = mainLoader.gameDataHolder.GetLevel (mainLoader.gameDataHolder.currentLevelID, mainLoader.gameDataHolder.currentLevelTypePlaying);
		shotsLeft = thisLevel.maxShots;
		shooterStartPosition = shooter.transform.position;
		ballStartPosition = ball.position;

		ChallengeUI ui = gameObject.AddComponent<ChallengeUI> ();
		ui.Init (this);
		ui.MakeSwipeCatcher ();
		ui.MakeTopBar ();
		ui.MakeEndGamePopUp ();
		// MakeSwipeCatcher gives the catcher the id -10.
		UIItemsController.Instance.GetUIItem (-10).GetTransform ().gameObject.AddComponent<SwipeCatcher> ().Init (this);
		ShotsHelper.UpdateShotsLeft (shotsLeft);

		SwipeCatcher.inputEnabled = true;
		GamePlayController.inputEnabled = true;
		SoundControler.Instance.PlaySound ("msc_stadiumCrowdIdle_01");
	}

	/// <summary>
	/// A goal when the shot crosses the goal line between the posts and under the bar of a real
	/// goal, 7.32 by 2.44. No other shot is taken while the ball flies.
	/// </summary>
	public void Shoot (CurveParams c) {
		shotsLeft--;
		ChallengeUI.instance.ChangeShots (shotsLeft);
		ShotsHelper.UpdateShotsLeft (shotsLeft);
		if (Mathf.Abs (c.gatePoint.x) <= 3.66f && c.gatePoint.y >= 0 && c.gatePoint.y <= 2.44f)
			goals++;
		SwipeCatcher.inputEnabled = false;
		StartCoroutine (Fly (c));
	}

	IEnumerator Fly (CurveParams c) {
		// The control point that bends the path through middlePoint halfway.
		Vector3 control = c.middlePoint * 2 - (c.startPosition + c.endPosition) / 2;
		for (float t = 0; t < 1; t += Time.deltaTime / flightTime) {
			ball.position = Vector3.Lerp (Vector3.Lerp (c.startPosition, control, t), Vector3.Lerp (control, c.endPosition, t), t);
			yield return null;
		}
		ball.position = ballStartPosition;
		if (shotsLeft > 0)
			SwipeCatcher.inputEnabled = true;
		else
			EndLevel ();
	}

	/// <summary>
	/// Each trophy above the level's best gives its reward (1 bronze, 2 silver, 3 gold) and a point
	/// of global score; the level keeps its best.
	/// </summary>
	void EndLevel () {
		int oldScore = thisLevel.scoreTrophies;
		int score = goals * 3 / thisLevel.maxShots;
		// Counted first: the rewards below ask RatingManager whether to show the rate popup.
		SessionInfo.GameCounter++;
		SessionInfo.GameBalance += score > 0 ? 1 : -1;
		SessionInfo.WonInARow = score > 0 ? SessionInfo.WonInARow + 1 : 0;
		RatingManager.IncrementChallengeCount ();
		ERewardType[] types = { thisLevel.challengeBronzeRewardID, thisLevel.challengeSilverRewardID, thisLevel.challengeGoldRewardID };
		int[] counts = { thisLevel.challengeBronzeRewardCount, thisLevel.challengeSilverRewardCount, thisLevel.challengeGoldRewardCount };
		for (int i = 0; i < 3; i++) {
			if (i < oldScore || i >= score)
				counts [i] = 0;
			else if (types [i] == ERewardType.water)
				mainLoader.playerDataHolder.ChangeGlobalScores (0, counts [i]);
			else if (types [i] == ERewardType.vipCard)
				mainLoader.playerDataHolder.ChangeGlobalScores (0, 0, counts [i]);
			else if (types [i] > ERewardType.vipCard)
				mainLoader.playerDataHolder.ChangeBalls ((BallType)types [i], counts [i]);
		}
		if (score > oldScore) {
			mainLoader.playerDataHolder.ChangeGlobalScores (score - oldScore);
			thisLevel.scoreTrophies = score;
			mainLoader.playerPrefsController.SaveLevelData (thisLevel);
		}
		if (score == 3)
			GameDataHolder.sessionPerfectScores++;

		LevelResults r = mainLoader.gameDataHolder.lastResults;
		r.won = score > 0;
		r.score = score;
		r.bestScore = thisLevel.scoreTrophies;
		r.aims = goals;
		r.shots = thisLevel.maxShots - shotsLeft;
		r.rewardBronzeType = types [0];
		r.rewardSilverType = types [1];
		r.rewardGoldType = types [2];
		r.rewardBronzeNum = counts [0];
		r.rewardSilverNum = counts [1];
		r.rewardGoldNum = counts [2];

		// A lost level shows the result popup of MakeEndGamePopUp (id 0 + 20) as it was built.
		if (r.won)
			ChallengeUI.instance.ShowRewards (oldScore, EGamePlayWinState.won);
		else
			UIItemsController.Instance.GetUIItem (20).GetTransform ().gameObject.SetActive (true);
		winLooseInfo.SetActive (true);
	}
}
