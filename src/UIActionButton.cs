using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The button of a UI item that has a UIAction: the tap raycasts of the menu and of a level click
/// it, and it runs the action.
/// </summary>
public class UIActionButton : AbstractButton {
	public UIAction action;

	public override void OnClick () {
		switch (action.action) {
		case EMainActionType.openID:
			UIItemsController.Instance.GetUIItem (action.openID).GetTransform ().gameObject.SetActive (true);
			UIItemsController.Instance.GetUIItem (action.closeID).GetTransform ().gameObject.SetActive (false);
			break;
		case EMainActionType.OpenPlay:
			// The challenge list is a page of the menu; PlayMenu is the page it was opened from.
			BackButton.Back ();
			break;
		case EMainActionType.playLevel:
			// Run by the loader: the list hides this button once the level is unlocked.
			MainLoader.instance.StartCoroutine (PlayLevel (action.GetLevelID (), action.type));
			break;
		case EMainActionType.ButtonBack:
			PopupHelper.PauseMenu ();
			break;
		case EMainActionType.BackFromLevel:
			// As the pause popup's "Back to menu" does, with the level's end already reported.
			SoundControler.Instance.StopSound ("msc_stadiumCrowdIdle_01");
			GameDataHolder.instance.GetLevel (GameDataHolder.instance.currentLevelID, GameDataHolder.instance.currentLevelTypePlaying).TimeLockCheck (true);
			Application.LoadLevel (6);
			break;
		}
	}

	/// <summary>
	/// Plays the level, or offers to skip its wait with water bottles or to unlock it with VIP
	/// cards, the way the list shows it.
	/// </summary>
	static IEnumerator PlayLevel (int index, string type) {
		Level l = GameDataHolder.instance.GetLevel (index, type);
		PlayerDataHolder player = PlayerDataHolder.instance;
		if (l.isLockedByTime) {
			PopupHelper.WaterSkipConfirm ();
			while (PopupHelper.PopupIsActive ())
				yield return null;
			if (!PopupHelper.vipWaterConfirm)
				yield break;
			if (player.waterBottles < l.costToUnlockWater) {
				PopupHelper.PopupNotEnoughWater ();
				yield break;
			}
			player.ChangeGlobalScores (0, -l.costToUnlockWater);
			l.timeLockEnd = DateTime.Now.Ticks;
			l.TimeLockCheck (false);
			MainLoader.instance.playerPrefsController.SaveLevelData (l);
		} else if (l.isLockedByPoints && l.requiredPoints > player.globalScore) {
			PopupHelper.VipUnlockConfirm ();
			while (PopupHelper.PopupIsActive ())
				yield return null;
			if (!PopupHelper.vipWaterConfirm)
				yield break;
			if (player.premiumPoints < l.sumOfCostVip) {
				PopupHelper.PopupNotEnoughVips ();
				yield break;
			}
			player.ChangeGlobalScores (0, 0, -l.sumOfCostVip);
			l.isLockedByPoints = false;
			MainLoader.instance.playerPrefsController.SaveLevelData (l);
		} else {
			GameDataHolder.instance.currentLevelID = l.ID;
			GameDataHolder.instance.currentLevelTypePlaying = l.levelType;
			GameDataHolder.instance.lastResults = new LevelResults ();
			GameDataHolder.instance.lastResults.levelID = l.ID;
			Application.LoadLevel (1);
			yield break;
		}
		MainLoader.instance.uiUpdater.challengeList.UpdateOneLevel (l, index);
		PlayerInfoController.UpdateAll ();
	}
}
