/*
 * Builds the challenge-mode menu and keeps it in step with level progress. GetInfo groups the
 * challenge levels into UIInfoCategory entries, each holding one UIInfoLevel per level. The Create
 * methods then ask UIItemsController to build a tree of UI items: a root container with a back
 * button, one page per category listing its level cards, and a list of category cards whose play
 * buttons open those pages. Handles to the built items are stored on the UIInfoCategory and
 * UIInfoLevel objects, and CheckAllPanels later uses them to choose which button each card shows,
 * grey out locked levels, colour trophy cups and write category percentages. Every level is
 * addressed by its global index, its position when challengeLevels.Values is enumerated, so every
 * loop over it must see the levels in the same order, and CreateUI fixes the call order of the
 * steps.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// loader, IDM, screenSize, createPanel, sclaeScript and transform are not declared in this class
/// and come from UIControl or its bases; IDM is a running id counter that this class advances after
/// each item it numbers from it.
/// </summary>
public class ChallengeListUI : UIControl {

	// challenge list start
	public List<UIInfoCategory> categoryItems = new List<UIInfoCategory>();
	/// <summary>
	/// Indexed by global level index and holding that level's category index. It is filled in
	/// CreateLevelPanels rather than GetInfo, so LockCategory, UpdateCategoryPercentText,
	/// LockLevelButton and UpdateLevelTrophyIcon can only be called after the level pages are
	/// built.
	/// </summary>
	public int[] listofLevelsCategories;
	/// <summary>
	/// Indexed by global level index and holding the level's slot in its category's sub item list,
	/// filled by GetInfo. Example: levels with groups 0, 0, 1 give slots 0, 1, 0.
	/// </summary>
	public int[] levelPositionInCategory;

	/// <summary>
	/// Id returned by UIItemsController for the root container; the back button and the category
	/// list hang under it, and each category page uses it as its _pareID.
	/// </summary>
	private int mainContainer;

	/// <summary>
	/// Left offset of each card and height of the spacer rows. Both Create methods overwrite it
	/// with 4% of the screen height before using it, so the starting 20 is not what the layout ends
	/// up with. Example: a 720 pixel tall screen gives 0.1 × 0.4 × 720 = 28.8.
	/// </summary>
	private float margin = 20;

	/// <summary>
	/// Runs base.Init with m before any building. When createPanel is false nothing is built and
	/// the two lookup arrays stay null, so the update methods need CreateUI to have run first.
	/// </summary>
	public override void Init(MainLoader m) {
		base.Init(m);

		if(createPanel) {
			CreateUI();
		}
		else {
		}
	}


	/// <summary>
	/// Order matters: GetInfo must fill categoryItems before any page is built, CreateLevelPanels
	/// must store each category's page id before CreateCategoriesPanels wires the category play
	/// buttons to it, and CheckAllPanels needs the item handles that both create steps save.
	/// </summary>
	public void CreateUI() {
		GetInfo();

		CreateMainContainer();
		CreateCategoryBackButton();

		CreateLevelPanels();
		CreateCategoriesPanels();

		// First refresh, so cards start with the right buttons, trophies and percentages instead
		// of the placeholder texts set during building.
		CheckAllPanels();
	}

	/// <summary>
	/// Walks the levels once, opening a new category whenever a level's group rises above the
	/// current category index, and records each level's slot in its category.
	/// </summary>
	private void GetInfo() {
		int levelNumber = 0;
		// Starts at -1 so the first level, with group 0, passes the l.group > categoryIndex test
		// and opens category 0.
		int categoryIndex = -1;
		int positioner = 0;

		// Both arrays are sized to the level count and reallocated on every call, while
		// categoryItems is appended to and not cleared.
		levelPositionInCategory = new int[loader.gameDataHolder.challengeLevels.Count];
		listofLevelsCategories = new int[loader.gameDataHolder.challengeLevels.Count];

		// Example: three levels with groups 0, 0, 1. The first opens category 0 at slot 0, the
		// second stays in category 0 at slot 1, and the third has group 1 > 0, so it opens
		// category 1 and resets to slot 0, leaving two categories with two and one sub items.
		foreach(Level l in loader.gameDataHolder.challengeLevels.Values) {
			// This relies on the levels coming out of challengeLevels ordered by group, with
			// groups starting at 0 and rising by exactly 1. A group that is skipped or out of
			// order would leave categoryIndex pointing at the wrong category.
			if(l.group > categoryIndex) {
				positioner = 0;
				// categoryIndex goes up by one at each new group, so category indices stay dense
				// from 0 no matter what the group values are.
				categoryIndex++;

				// add to category
				categoryItems.Add(new UIInfoCategory(categoryIndex, true));
			}
			// Adds an empty UIInfoLevel; CreateLevelPanels fills in its item handles later,
			// visiting the sub items in the same order.
			categoryItems[categoryIndex].GetSubItems().Add(new UIInfoLevel());

			// levelNumber counts every level, while positioner restarts at 0 for each category.
			levelPositionInCategory[levelNumber] = positioner;

			levelNumber++;
			positioner++;
		}
	}

	
	/// <summary>
	/// Builds the root container that holds the category list and the back button, filling 100% of
	/// the width and 76% of the height and attached through _pareID to the item named
	/// mainMenuBelka.
	/// </summary>
	private void CreateMainContainer() {
		// Looks the item up by name, so mainMenuBelka must already exist when CreateUI runs.
		int parentId = UIItemsController.Instance.GetUIItem("mainMenuBelka").GetID();
		
		mainContainer = UIItemsController.Instance.CreateUIItem(new UIItem(
			Id: IDM,
			_name: "mainChallengeListContainer",
			_parrentID: 0,
			_createConna: false,
			_enebledBack: false,
			_parnetFrequency: IDM,
			_transformType: EsnapType.lowerLeft,
			_posType: EsnapType.upperLeft,
			_position: new Vector3(0, 0, 1f),
			_pareID: parentId,
			_size: new Vector2(),
			_persent: "100%,76%"
		));		
		
		// Advances IDM so the next item numbered from it gets a fresh id.
		IDM++;
	}

	/// <summary>
	/// Adds a square back button to the root container with a side of 10% of the screen height;
	/// example: a 720 pixel tall screen gives a 72 × 72 button. Its action is OpenPlay with 500.
	/// </summary>
	public void CreateCategoryBackButton() {
		Vector2 buttonBackSize = screenSize;
		buttonBackSize.y *= 0.10f;
		buttonBackSize.x = buttonBackSize.y;
		
		// Parented to the root container through its returned id; no name is given and the
		// returned id is not kept.
		UIItemsController.Instance.CreateUIItem(new UIItem(
			Id: IDM,
			_parrentID: mainContainer,
			_enebledBack: true,
			_transformType: EsnapType.upperLeft,
			_posType: EsnapType.lowerLeft,
			_position: new Vector3(0f, 0f, 1f),
			_size: buttonBackSize,
			_backTexture: "UISystem/icons/icon_back",
			_actions: new UIAction(EMainActionType.OpenPlay, 500)
		)); 
		
		IDM++;		
	}

	/// <summary>
	/// Builds one page per category, each a vertical auto-resizing list of level cards, with ids
	/// counted from 3500 in a local counter separate from IDM. Each category takes 4 ids before its
	/// cards, 21 per card and 2 after them. Example: a first category with two levels spans 3500 to
	/// 3547 (page 3500, back button 3501, list 3502, top spacer 3503, cards at 3504 and 3525,
	/// bottom spacer 3547), and the next category starts at 3548.
	/// </summary>
	private void CreateLevelPanels() {
		int iDM = 3500;

		// levelIndex is the global level index across all categories. It must stay in the
		// same order as GetInfo so that GetLevel, playLevel and listofLevelsCategories all refer
		// to the same level.
		int levelIndex = 0;

		// Square back button with a side of 10% of the screen height, the same size as the root's
		// back button.
		Vector2 backButtonSize = screenSize;
		backButtonSize.y *= 0.1f;
		backButtonSize.x = backButtonSize.y;

		// Spacer rows are as wide as the screen and 4% of its height, and that height also becomes
		// margin.
		Vector2 simpleSize = backButtonSize;
		simpleSize.x = screenSize.x;
		simpleSize.y *= 0.4f;
		margin = simpleSize.y;
		
		// Three level cards fill the 76% tall page, so each is 76% / 3 of the screen height, and
		// the width leaves a margin on each side. Example: 1280 × 720 with margin 28.8 gives
		// 1222.4 × 182.4.
		Vector2 levelButtonSize = screenSize;
		levelButtonSize.y *= 0.76f;
		levelButtonSize.y /= 3f;
		levelButtonSize.x -= 2*margin;
		
		// Resolves the root container's id through its item; each category page uses it as _pareID
		// while _parrentID is 0.
		int parentId = UIItemsController.Instance.GetUIItem(mainContainer).GetID();
		
		// Cups are square with a side of a quarter of the card height (0.75 / 3); example: a card
		// height of 182.4 gives 45.6.
		Vector2 trofySize = levelButtonSize;
		trofySize.y *= 0.75f;
		trofySize.y /= 3f;
		trofySize.x = trofySize.y;
		
		// The three cups sit at +centerOfTrofies, 0 and -centerOfTrofies inside the left shadow,
		// 1.1 cup heights apart, so they stack with a small gap; example: 45.6 gives 50.16.
		float centerOfTrofies = trofySize.y * 1.1f;


		// For each category: a page, its back button, the list container and a top spacer, then
		// one card per sub item, then a bottom spacer.
		for(int i = 0; i < categoryItems.Count; i++) {
			//category
			int categoryPageID = UIItemsController.Instance.CreateUIItem(new UIItem(
					Id: iDM,
					_parrentID: 0,
					_createConna: false,
					_enebledBack: false,
					_transformType: EsnapType.upperLeft,
					_posType: EsnapType.upperLeft,
					_position: new Vector3(0, 0, 1f),
					_pareID: parentId,
					_size: new Vector2(),
					_persent: "100%,76%"
				));

			// Stores the page id so CreateCategoriesPanels can point the category's play button at
			// it. The page's own back button, just below, uses openID with 3000 and this page id,
			// the mirror of the argument order the category play button passes.
			categoryItems[i].SetButtonTargetID(categoryPageID);
			
				//back button
			UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: iDM+1,
						_name: "caLevelsBackButton",
						_parrentID: iDM,
						_enebledBack: true,
						_transformType: EsnapType.upperLeft,
						_posType: EsnapType.lowerLeft,
						_position: new Vector3(0f, 0f, 1f),
						_size: backButtonSize,
						_backTexture: "UISystem/icons/icon_back",
						_actions: new UIAction(EMainActionType.openID, 3000, iDM, "challengeLevel", 0, transform)
					)); 
				
				//level container up
				int upContainerAll = UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: iDM+2,
						_name: string.Empty,
						_parrentID: iDM,
						_createConna: false,
						_enebledBack: false,
						_parnetFrequency: iDM,
						_transformType: EsnapType.upperLeft,
						_posType: EsnapType.upperLeft,
						_position: new Vector3(0, 0, 1f),
						_size: new Vector2(),
						_persent: "100%,100%",
						_elementAligmnet: ELayuotChildren.upVertical,
						_haveAutoResize: true
					));			
				//level margin container
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: iDM+3,
						_name: string.Empty,
						_parrentID: upContainerAll,
						_transformType: EsnapType.upperLeft,
						_posType: EsnapType.upperLeft,
						_position: new Vector3(),
						_size: simpleSize
					));			
				
				// for all sublevels
				iDM	+= 4;
				
				// for each sub level
				for(int k = 0; k < categoryItems[i].GetSubItems().Count; k++) {
					//level backgraund
				int levelbg = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM,
							_name: string.Empty,
							_parrentID: upContainerAll,
							_enebledBack: true,
							_transformType: EsnapType.upperLeft,
							_posType: EsnapType.upperLeft,
							_position: new Vector3(margin, 0, 1f),
							_size: levelButtonSize,
							_backTexture: "UISystem/" + loader.gameDataHolder.GetLevel(levelIndex, "challengeLevel").GetLevelTextureAsString(),
							_crop: ETextureStyle.v2_retainAspectRatioCropToCenter
						));
				// Hands the card background's transform to sclaeScript.CorectScale with the same
				// crop-to-center mode the texture was created with.
				sclaeScript.CorectScale(UIItemsController.Instance.GetUIItem(levelbg).GetTransform(), TempSclale.retainAspectRatioCropToCenter);
				
					//level shadow middle to top
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+1,
							_parrentID: iDM,
							_enebledBack: true,
							_transformType: EsnapType.upperLeft,
							_posType: EsnapType.upperLeft,
							_position: new Vector3(0, 0, 1f),
							_size: new Vector2(),
							_persent: "8%,100%",
							_backTexture: "UISystem/other/grey_gradient_small",
							_crop: ETextureStyle.tileX
						));
					//level shadow right to left
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+2,
							_parrentID: iDM,
							_enebledBack: true,
							_transformType: EsnapType.upperRight,
							_posType: EsnapType.upperRight,
							_position: new Vector3(0, 0, 1f),
							_persent: "18%,100%",
							_backTexture: "UISystem/other/grey_gradient_small",
							_crop: ETextureStyle.tileX
						));
				
					//for trofies
					int trofy1 = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+3,
							_parrentID: iDM+1,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleCenter,
							_position: new Vector3(0, centerOfTrofies, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_cup_black"
						));
				// Registers the top cup as slot 0; UpdateLevelTrophyIcon reads slots 0, 1 and 2
				// and turns them gold in that order.
				categoryItems[i].GetSubItems()[k].SetTrophies(UIItemsController.Instance.GetUIItem(trofy1), 0);
				
					//for trofies
					int trofy2 = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+3,
							_parrentID: iDM+1,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleCenter,
							_position: new Vector3(0, 0, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_cup_black"
						));
				// Slot 1 is the middle cup, at offset 0.
				categoryItems[i].GetSubItems()[k].SetTrophies(UIItemsController.Instance.GetUIItem(trofy2), 1);
				
				//for trofies
					int trofy3 = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+3,
							_parrentID: iDM+1,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleCenter,
							_position: new Vector3(0, -1 * centerOfTrofies, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_cup_black"
						));
				// Slot 2 is the bottom cup, at -centerOfTrofies.
				categoryItems[i].GetSubItems()[k].SetTrophies(UIItemsController.Instance.GetUIItem(trofy3), 2);
				
				// save backgraunds image
				categoryItems[i].GetSubItems()[k].SetBCGImageItem(UIItemsController.Instance.GetUIItem(levelbg));
				// Besides the three slots, the top cup is also stored as the level's single trophy
				// item, and the background stored just above lets LockLevelButton swap its shader.
				categoryItems[i].GetSubItems()[k].SetTrophy(UIItemsController.Instance.GetUIItem(trofy1));
				
					// play button
					int downButton1Con = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+4,
							_parrentID: iDM+2,
							_enebledBack: true,
							_transformType: EsnapType.lowerRight,
							_posType: EsnapType.lowerRight,
							_position: new Vector3(0, 0, 1f),
							_persent: "100%,35%",
							_backTexture: "UISystem/buttons/button_green",
							_crop: ETextureStyle.tileX,
						_actions: new UIAction(EMainActionType.playLevel, 0, 0, type: "challengeLevel", _positionJumper: levelIndex)
						));
					// play text
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+5,
							_parrentID: iDM+4,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleRight,
							_position: new Vector3(0, 0, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_play"
						));
					// play xp text
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+6,
							_parrentID: iDM+4,
							_text: new UITextItem("Play", scaleType: ETextScaleType.scaleX),
							_persent: "50%,35%",
							_posType: EsnapType.middleLeft,
							_transformType: EsnapType.middleCenter,
							_position: new Vector3(0, 0, 1f),
							_backTexture: "UISystem/icons/icon_play"
						));
					
					// save buttoon
				categoryItems[i].GetSubItems()[k].SetLevelButtonPlay(UIItemsController.Instance.GetUIItem(downButton1Con));
				
					// water usl
					int downButton2Con = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+7,
							_parrentID: iDM+2,
							_enebledBack: true,
							_transformType: EsnapType.lowerRight,
							_posType: EsnapType.lowerRight,
							_position: new Vector3(0, 0, 1f),
							_persent: "100%,35%",
							_backTexture: "UISystem/buttons/button_orange",
							_crop: ETextureStyle.tileX,
						_actions: new UIAction(EMainActionType.playLevel, 0, 0, type: "challengeLevel", _positionJumper: levelIndex)
						));
					// 		//water up icon
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+8,
							_parrentID: iDM+7,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleRight,
							_position: new Vector3(-10, 0, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_water"
						));
					// 		//water up text
				UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+9,
							_parrentID: iDM+8,
							_text: new UITextItem(
								value: string.Empty + loader.gameDataHolder.GetLevel(levelIndex, "challengeLevel").costToUnlockWater + "x", 
								scaleType: ETextScaleType.scaleX
							),
							_persent: "50%,35%",
							_posType: EsnapType.middleRight,
							_transformType: EsnapType.middleLeft,
							_position: new Vector3(0, 0, 1f),
							_backTexture: "UISystem/icons/icon_water"
						));

					// 		//water down text
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+10,
							_parrentID: iDM+7,
							_text: new UITextItem(
								value: "Unlock", 
								scaleType: ETextScaleType.scaleX
							),
							_persent: "50%,35%",
							_posType: EsnapType.middleLeft,
							_transformType: EsnapType.middleCenter,
							_position: new Vector3(0, 0, 1f),
							_backTexture: "UISystem/icons/icon_water"
						));
				
					// 		// save buttoon
				categoryItems[i].GetSubItems()[k].SetLevelButtonLockWater(UIItemsController.Instance.GetUIItem(downButton2Con));
				
					// vip usl
					int downButton3Con = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+11,
							_parrentID: iDM+2,
							_enebledBack: true,
							_transformType: EsnapType.lowerRight,
							_posType: EsnapType.lowerRight,
							_position: new Vector3(0, 0, 1f),
							_persent: "100%,35%",
							_backTexture: "UISystem/buttons/button_orange",
							_crop: ETextureStyle.tileX,
						_actions: new UIAction(EMainActionType.playLevel, 0, 0, type: "challengeLevel", _positionJumper: levelIndex)
						));
					// 		//vip up icon
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+12,
							_parrentID: iDM+11,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleRight,
							_position: new Vector3(-5, 0f, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_vip_card"
						));
					//vip up text
					int vipText = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+13,
							_parrentID: iDM+12,
							_text: new UITextItem(
								value: string.Empty + loader.gameDataHolder.GetLevel(levelIndex, "challengeLevel").sumOfCostVip + "x",
								scaleType: ETextScaleType.scaleX
							),
							_persent: "50%,35%",
							_posType: EsnapType.middleRight,
							_transformType: EsnapType.middleLeft,
							_position: new Vector3(0, 0, 1f),
							_backTexture: "UISystem/icons/icon_vip_card"
						));
					//		//vip down text
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: iDM+14,
						_parrentID: iDM+11,
						_text: new UITextItem(
							value: "Unlock", 
							scaleType: ETextScaleType.scaleX
						),
						_persent: "50%,35%",
						_posType: EsnapType.middleLeft,
						_transformType: EsnapType.middleCenter,
						_position: new Vector3(0, 0, 1f),
						_backTexture: "UISystem/icons/icon_vip_card"
					));
					
					// 		// save buttoon
				categoryItems[i].GetSubItems()[k].SetLevelButtonLockVip(UIItemsController.Instance.GetUIItem(downButton3Con));
				// Keeps the VIP text item so LockLevelButton can overwrite its count. All three
				// bottom buttons, play, water and VIP, sit in the right shadow's lower part and
				// carry the same playLevel action with this levelIndex as _positionJumper.
				categoryItems[i].GetSubItems()[k].SetLevelButtonVIpText(UIItemsController.Instance.GetUIItem(vipText));
					
				// usl uk uk uk
				categoryItems[i].GetSubItems()[k].GetLevelButtonWater().GetTransform().gameObject.SetActive(false);
				// Both unlock buttons start hidden; CheckAllPanels then decides which of play,
				// water and VIP is shown.
				categoryItems[i].GetSubItems()[k].GetLevelButtonVipCard().GetTransform().gameObject.SetActive(false);

				
				
					// challenge level name
					int levelInfoForChallengeCon = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+15,
							_name: string.Empty,
							_parrentID: iDM+2,
							_enebledBack: false,
							_transformType: EsnapType.upperLeft,
							_posType: EsnapType.upperLeft,
							_position: new Vector3(0, 0, 1f),
							_size: new Vector2(),
							_persent: "100%,20%",
							_backTexture: "UISystem/buttons/button_orange",
							_crop: ETextureStyle.tileX,
							_text: new UITextItem(value: string.Empty + (k + 1) + " " + loader.gameDataHolder.GetLevel(levelIndex, "challengeLevel").GetName(), fontId: 3, fontStyle: EFontStyle.ExoBold, scaleType: ETextScaleType.scaleXY)
						));
					// Tags the name's text mesh with ChallengePanel; Unity only accepts tags
					// listed in the project's tag settings and raises an error otherwise.
					UIItemsController.Instance.GetUIItem(levelInfoForChallengeCon).GetText().GetTextMesh().transform.tag = "ChallengePanel";
					
					// timer for challenge
					int levelTimerForChallenge = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+16,
							_name: string.Empty,
							_parrentID: iDM+2,
							_enebledBack: false,
							_transformType: EsnapType.upperLeft,
							_posType: EsnapType.lowerLeft,
							_position: new Vector3(0, 0, 1f),
							_size: new Vector2(),
							_persent: "100%,45%",
							_backTexture: "UISystem/buttons/button_orange",
							_crop: ETextureStyle.tileX,
							_text: new UITextItem(value: "Wait\n 00h:00m:00s", fontId: 3, fontStyle: EFontStyle.ExoBold, scaleType: ETextScaleType.scaleX),
						_pareID: downButton1Con
						));
					
					// xp count
					int levelInfoXpChallengeCon = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+18,
							_name: string.Empty,
							_parrentID: iDM+2,
							_enebledBack: false,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleRight,
							_position: new Vector3(0, 0, 1f),
							_size: new Vector2(),
							_persent: "40%,35%",
							_backTexture: "UISystem/icons/icon_cup_white",
							_text: new UITextItem(string.Empty + loader.gameDataHolder.GetLevel(levelIndex, "challengeLevel").requiredPoints, 3, EFontStyle.ExoBold, EsnapType.middleRight, scaleType: ETextScaleType.none)
						));
					// xp image
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+19,
							_parrentID: iDM+18,
							_enebledBack: true,
							_transformType: EsnapType.middleRight,
							_posType: EsnapType.middleLeft,
							_position: new Vector3(0, 0, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_cup_white"
						));
					
					// save texts
				categoryItems[i].GetSubItems()[k].SetLevelInfoName(UIItemsController.Instance.GetUIItem(levelInfoForChallengeCon));
				// LockLevelButton shows or hides the timer and XP items: the timer for a time
				// lock, the required points for a points lock, and neither once the level is
				// unlocked. The timer is attached to the play button through _pareID.
				categoryItems[i].GetSubItems()[k].SetLevelInfoTimer(UIItemsController.Instance.GetUIItem(levelTimerForChallenge));
				categoryItems[i].GetSubItems()[k].SetLevelInfoXP(UIItemsController.Instance.GetUIItem(levelInfoXpChallengeCon));
				
				
					//level margin container
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: iDM+20,
							_parrentID: upContainerAll,
							_transformType: EsnapType.lowerLeft,
							_posType: EsnapType.lowerLeft,
							_position: new Vector3(),
							_size: simpleSize
						));				
					// for all sublevels
					iDM += 21;
					
					//passing level to another array for easier in future
					listofLevelsCategories[levelIndex] = i;
					
					// One increment per card, in the same order as GetInfo, so
					// listofLevelsCategories, playLevel's _positionJumper and GetLevel(levelIndex,
					// ...) all name the same level.
					levelIndex++;
				}
			
				//level margin container
			UIItemsController.Instance.CreateUIItem(new UIItem(
					Id: iDM+1,
					_name: string.Empty,
					_parrentID: upContainerAll,
					_transformType: EsnapType.upperLeft,
					_posType: EsnapType.upperLeft,
					_position: new Vector3(),
					_size: simpleSize
				));	
			// for category
			iDM	+= 2;
		}
	}

	/// <summary>
	/// Builds the list of category cards under the root container, using the fixed id 3003 for the
	/// list and 3004 for its top spacer, then one card per category with ids from 3005 in steps of
	/// 22. Each card has a background, a progress label, play, water and VIP buttons, and name,
	/// timer and XP texts. It needs CreateLevelPanels to have run, since the play buttons read each
	/// category's page id.
	/// </summary>
	private void CreateCategoriesPanels() {
		// Same spacer size as in CreateLevelPanels: the screen width by 10% × 40% = 4% of the
		// screen height, which is again copied into margin.
		Vector2 spacerSize = screenSize;
		spacerSize.y *= 0.10f;
		spacerSize.x = screenSize.x;
		spacerSize.y *= 0.4f;
		margin = spacerSize.y;
		
		// Category cards use the same size as level cards, three to the 76% tall area.
		Vector2 categoryButtonSize = screenSize;
		categoryButtonSize.y *= 0.76f;
		categoryButtonSize.y /= 3f;
		categoryButtonSize.x -= 2*margin;

		Vector2 trofySize = categoryButtonSize;
		trofySize.y *= 0.75f;
		trofySize.y /= 3f;
		trofySize.x = trofySize.y;

		// Children refer to this list by the literal 3003 rather than by the returned value.
		int mainCategoriesContainer = UIItemsController.Instance.CreateUIItem(new UIItem(
			Id: 3003,
			_parrentID: mainContainer,
			_createConna: false,
			_enebledBack: false,
			_transformType: EsnapType.upperLeft,
			_posType: EsnapType.upperLeft,
			_position: new Vector3(0, 0, 1f),
			_size: new Vector2(),
			_persent: "100%,100%",
			_elementAligmnet: ELayuotChildren.upVertical,
			_haveAutoResize: true
		));
		// Gives the list's GameObject a readable name in the scene hierarchy.
		UIItemsController.Instance.GetUIItem(mainCategoriesContainer).GetTransform().name = "Challenge categories List";
		UIItemsController.Instance.CreateUIItem(new UIItem(
			Id: 3004,
			_parrentID: 3003,
			_transformType: EsnapType.upperLeft,
			_posType: EsnapType.upperLeft,
			_position: new Vector3(),
			_size: spacerSize
		));

		// Resets IDM to 3005, dropping whatever value the earlier steps left it at. Example: three
		// categories use 3005, 3027 and 3049 as card bases and leave IDM at 3071 for the bottom
		// spacer.
		IDM = 3005;
		
		// Indexed by category, so categoryItems may hold at most five categories before building
		// throws IndexOutOfRangeException.
		string[] categoryBackgroundPaths = new string[]{
			"stadiums/1_Italy", 
			"stadiums/2_France", 
			"stadiums/3_Brasil", 
			"stadiums/4_Ghana",
			"stadiums/5_Spain"
		};

		// The play button built in this loop opens the category's page through openID with
		// GetButtonTargetID. The progress label, placed on the background's first shadow, is the
		// text that UpdateCategoryPercentText rewrites.
		for(int i = 0; i < categoryItems.Count; i++) {
				// saving level btn
				int categoryBackground = UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM,
						_parrentID: 3003,
						_enebledBack: true,
						_transformType: EsnapType.upperLeft,
						_posType: EsnapType.upperLeft,
						_position: new Vector3(margin, 0, 1f),
						_size: categoryButtonSize,
						_backTexture: "UISystem/" + categoryBackgroundPaths[i],
						_crop: ETextureStyle.v2_retainAspectRatioCropToCenter
					));
				// Same crop-to-center scaling as the level card backgrounds.
				sclaeScript.CorectScale(UIItemsController.Instance.GetUIItem(categoryBackground).GetTransform(), TempSclale.retainAspectRatioCropToCenter);
				
				//level shadow middle to top
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+1,
						_parrentID: IDM,
						_enebledBack: true,
						_transformType: EsnapType.upperLeft,
						_posType: EsnapType.upperLeft,
						_position: new Vector3(0, 0, 1f),
						_size: new Vector2(),
						_persent: "16%,100%",
						_backTexture: "UISystem/other/grey_gradient_small",
						_crop: ETextureStyle.tileX
					));
			
				//bLevels container
				int progressLabel = UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+2,
						_parrentID: IDM+1,
						_enebledBack: true,
						_transformType: EsnapType.middleCenter,
						_posType: EsnapType.middleCenter,
						_position: new Vector3(0, 0, 1f),
						_size: new Vector2(),
						_persent: "100%,100%",
						_backTexture: "UISystem/other/grey_gradient_small",
						_crop: ETextureStyle.tileX,
						_text: new UITextItem(value: " Progress \n0%", fontId: 3, fontStyle: EFontStyle.ExoBold, scaleType: ETextScaleType.scaleX)
					));


			// back shadow
			UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+3,
						_parrentID: IDM,
						_enebledBack: true,
						_transformType: EsnapType.upperRight,
						_posType: EsnapType.upperRight,
						_position: new Vector3(0, 0, 1f),
						_size: new Vector2(),
					_persent: "18%,100%",
						_backTexture: "UISystem/other/grey_gradient_small",
						_crop: ETextureStyle.tileX
				));


			// save background
			categoryItems[i].GetThisUIItem().SetBCGImageItem(UIItemsController.Instance.GetUIItem(categoryBackground));
			// save trofy icon
			categoryItems[i].GetThisUIItem().SetTrophy(UIItemsController.Instance.GetUIItem(progressLabel));
			

				// play button
				int categoryButton = UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+4,
						_parrentID: IDM+3,
						_enebledBack: true,
						_transformType: EsnapType.lowerRight,
						_posType: EsnapType.lowerRight,
						_position: new Vector3(0, 0, 1f),
						_size: new Vector2(),
						_persent: "100%,35%",
						_backTexture: "UISystem/buttons/button_green",
						_crop: ETextureStyle.tileX,
						_actions: new UIAction(EMainActionType.openID, categoryItems[i].GetButtonTargetID(), 3000, "challengeLevel", 0, transform)
					));
				
				// play button for text text
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+5,
						_parrentID: IDM+4,
						_enebledBack: true,
						_transformType: EsnapType.middleCenter,
						_posType: EsnapType.middleRight,
						_position: new Vector3(0, 0, 1f),
						_size: trofySize,
						_backTexture: "UISystem/icons/icon_play"
					));
				// play button for text text
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+6,
						_parrentID: IDM+4,
						_persent: "50%,35%",
						_text: new UITextItem("Play", scaleType: ETextScaleType.scaleX),
						_posType: EsnapType.middleLeft,
						_transformType: EsnapType.middleCenter,
						_position: new Vector3(0, 0, 1f),
						_backTexture: "UISystem/icons/icon_play"
					));

				// save play button
			categoryItems[i].GetThisUIItem().SetLevelButtonPlay(UIItemsController.Instance.GetUIItem(categoryButton));
				// water usl
				int categoryButton2 = UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+7,
						_parrentID: IDM+3,
						_enebledBack: true,
						_transformType: EsnapType.lowerRight,
						_posType: EsnapType.lowerRight,
						_position: new Vector3(0, 0, 1f),
						_persent: "100%,35%",
						_backTexture: "UISystem/buttons/button_orange",
						_crop: ETextureStyle.tileX
					));
				// 		//water up icon
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+8,
						_parrentID: IDM+7,
						_enebledBack: true,
						_transformType: EsnapType.middleCenter,
						_posType: EsnapType.middleRight,
						_position: new Vector3(-10, 0, 1f),
						_size: trofySize,
						_backTexture: "UISystem/icons/icon_water"
					));
				// 		//water up text
				UIItemsController.Instance.CreateUIItem(new UIItem(
					Id: IDM+9,
					_parrentID: IDM+8,
					_text: new UITextItem(
						value: "10x",
						scaleType: ETextScaleType.none
					),
					_persent: "50%,35%",
					_posType: EsnapType.middleRight,
					_transformType: EsnapType.middleLeft,
					_position: new Vector3(0, 0, 1f),
					_backTexture: "UISystem/icons/icon_water"
				));

				// 		//water down text
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+10,
						_parrentID: IDM+7,
						_text : new UITextItem(
							value: "Unlock",
							scaleType: ETextScaleType.none
						),
						_persent: "50%,35%",
						_posType: EsnapType.middleLeft,
						_transformType: EsnapType.middleCenter,
						_position: new Vector3(0, 0, 1f),
						_backTexture: "UISystem/icons/icon_water"
					));
				// 		// save buttoon
				categoryItems[i].GetThisUIItem().SetLevelButtonLockWater(UIItemsController.Instance.GetUIItem(categoryButton2));
				
					// vip usl
					int categoryButton3 = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: IDM+11,
							_parrentID: IDM+3,
							_enebledBack: true,
							_transformType: EsnapType.lowerRight,
							_posType: EsnapType.lowerRight,
							_position: new Vector3(0, 0, 1f),
							_persent: "100%,35%",
							_backTexture: "UISystem/buttons/button_orange",
							_crop: ETextureStyle.tileX
						));
					// 		//vip up icon
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: IDM+12,
							_parrentID: IDM+11,
							_enebledBack: true,
							_transformType: EsnapType.middleCenter,
							_posType: EsnapType.middleRight,
							_position: new Vector3(-5, 0, 1f),
							_size: trofySize,
							_backTexture: "UISystem/icons/icon_vip_card"
						));
					//vip up text
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: IDM+13,
							_parrentID: IDM+12,
						_text: new UITextItem(
							value: "xx",
							scaleType: ETextScaleType.none
						),
						_persent: "50%,35%",
						_posType: EsnapType.middleRight,
						_transformType: EsnapType.middleLeft,
						_position: new Vector3(0, 0, 1f),
						_backTexture: "UISystem/icons/icon_vip_card"
					));
					//		//vip down text
				UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+14,
						_parrentID: IDM+11,
						_text: new UITextItem(
							value: "Unlock",
							scaleType: ETextScaleType.none
						),
						_persent: "50%,35%",
						_posType: EsnapType.middleLeft,
						_transformType: EsnapType.middleCenter,
						_position: new Vector3(0, 0, 1f),
						_backTexture: "UISystem/icons/icon_vip_card"
					));
					
					// 		// save buttoon
				categoryItems[i].GetThisUIItem().SetLevelButtonLockVip(UIItemsController.Instance.GetUIItem(categoryButton3));
					
				// usl uk uk uk
				categoryItems[i].GetThisUIItem().GetLevelButtonWater().GetTransform().gameObject.SetActive(false);
				// The category's water and VIP buttons carry no action, start hidden and keep
				// their fixed texts; LockCategory toggles them together with the play button.
				categoryItems[i].GetThisUIItem().GetLevelButtonVipCard().GetTransform().gameObject.SetActive(false);

				
				
				// category name
				int categoryNameText = UIItemsController.Instance.CreateUIItem(new UIItem(
					Id: IDM+15,
					_parrentID: IDM+3,
					_persent: "95%,20%",
					_text: new UITextItem(
						value: "Category " + (i+1),
						fontId: 3,
						fontStyle: EFontStyle.ExoBold,
						scaleType: ETextScaleType.scaleX
					),
					_posType: EsnapType.upperCenter,
					_transformType: EsnapType.upperCenter,
					_position: new Vector3(0, 0, 1f),
					_backTexture: "UISystem/buttons/button_orange",
					_crop: ETextureStyle.tileX
				));
				
				// timer for category
				int categoryTimerText = UIItemsController.Instance.CreateUIItem(new UIItem(
					Id: IDM+16,
					_parrentID: IDM+3,
					_persent: "95%,20%",
					_text: new UITextItem(
						value: "Wait\n 00h:00m:00s",
						fontId: 3,
						fontStyle: EFontStyle.ExoBold,
						scaleType: ETextScaleType.scaleX
					),
					_posType: EsnapType.upperLeft,
					_transformType: EsnapType.upperLeft,
					_position: new Vector3(0, 40f, 1f),
					_backTexture: "UISystem/buttons/button_orange",
					_crop: ETextureStyle.tileX
				));
				
					// xp count
					int xpChallengeText = UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: IDM+18,
							_parrentID: IDM+3,
							_transformType: EsnapType.middleCenter,
						_posType: EsnapType.middleRight,
						_position: new Vector3(20f, 0, 1f),
							_size: new Vector2(),
							_persent: "50,32",
							_backTexture: "UISystem/icons/icon_points",
						_text: new UITextItem(
							value: "Xp",
							fontId: 3,
							fontStyle: EFontStyle.ExoBold,
							scaleType: ETextScaleType.scaleX
						)
						));
					// xp image
					UIItemsController.Instance.CreateUIItem(new UIItem(
							Id: IDM+19,
							_parrentID: IDM+18,
							_enebledBack: true,
						_transformType: EsnapType.middleCenter,
						_posType: EsnapType.middleLeft,
						_position: new Vector3(20f, 0, 1f),
							_size: new Vector2(),
							_persent: "32,32",
							_backTexture: "UISystem/icons/icon_points"
						));
					
					// save texts
				categoryItems[i].GetThisUIItem().SetLevelInfoName(UIItemsController.Instance.GetUIItem(categoryNameText));
				// The timer and XP texts stay visible until LockCategory is called with unlockPlay
				// true, which hides both.
				categoryItems[i].GetThisUIItem().SetLevelInfoTimer(UIItemsController.Instance.GetUIItem(categoryTimerText));
				categoryItems[i].GetThisUIItem().SetLevelInfoXP(UIItemsController.Instance.GetUIItem(xpChallengeText));
				
				
					// category margin container
					UIItemsController.Instance.CreateUIItem(new UIItem(
						Id: IDM+20,
						_parrentID: 3003,
						_transformType: EsnapType.lowerLeft,
						_posType: EsnapType.lowerLeft,
						_position: new Vector3(),
						_size: spacerSize
					));				
					
					// size for next level
					IDM += 22;
		
		}
		
		// Bottom spacer, numbered with the IDM value left after the loop.
		UIItemsController.Instance.CreateUIItem(new UIItem(
			Id: IDM,
			_parrentID: 3003,
			_transformType: EsnapType.lowerLeft,
			_posType: EsnapType.lowerLeft,
			_position: new Vector3(),
			_size: spacerSize
		));
	}


	// here update everystage if some progresss has done //

	public void CheckAllPanels() {
		// num is the global level index, counted in the same enumeration order as GetInfo.
		int num = 0;
		// For each level, refreshes its card and shows the play button of its category. A category
		// with several levels is handled once per level, and its percentage is recomputed each
		// time with the same result.
		foreach(var l in loader.gameDataHolder.challengeLevels.Values) {

			// update one level is unlocked //
			UpdateOneLevel(l, num);

			//lock or unlock category
			LockCategory(num, false, false, true);
			num++;
		}
	}

	// here we update one level //

	public void UpdateOneLevel(Level l, int levelPointer) {
		// Chooses one of three states for the card, then refreshes its category's percentage and
		// its cups. The points test and the time test are both applied and the time lock runs
		// second, so a level locked both ways ends up showing the water button and the timer.
		bool hasLevelLock = false;
		
		// send is level is lock or unlock
		int playerScore = loader.playerDataHolder.globalScore;
		
		// lock level for globalScore //
		if(l.isLockedByPoints && l.requiredPoints > playerScore) {
			// Locked only while requiredPoints is above the player's global score; example: 500
			// required with 300 scored locks it, while 500 with 500 does not. This state shows the
			// VIP button and the required points.
			LockLevelButton(l, levelPointer, false, true, false);
			hasLevelLock = true;
		}
		
		// lock level by time //
		if(l.isLockedByTime) {
			// A time lock shows the water button and the waiting timer.
			LockLevelButton(l, levelPointer, true, false, false);
			hasLevelLock = true;
		}
		
		// unlock leve l//
		if(!hasLevelLock) {
			// Reached only when neither test locked the level.
			LockLevelButton(l, levelPointer, false, false, true);
		}
		

		// update procent in stage Category
		UpdateCategoryPercentText(levelPointer, l.progresPercent);
		// update trofyP
		UpdateLevelTrophyIcon(levelPointer, l.scoreTrophies);
	}

	// check if with for plike lock or unlock and if to set text //
	public void LockCategory(int levelNumber, bool lockWater = false, bool lockVip = false, bool unlockPlay = false) {
		// Maps the level to its category, then sets the visibility of play, water and VIP straight
		// from the flags.
		int CategoryPointer = listofLevelsCategories[levelNumber];
		
		// off all butons
		categoryItems[CategoryPointer].GetThisUIItem().GetLevelButtonPlay().GetTransform().gameObject.SetActive(unlockPlay);
		categoryItems[CategoryPointer].GetThisUIItem().GetLevelButtonWater().GetTransform().gameObject.SetActive(lockWater);
		categoryItems[CategoryPointer].GetThisUIItem().GetLevelButtonVipCard().GetTransform().gameObject.SetActive(lockVip);
		
		// Timer and XP are only ever hidden here; with unlockPlay false they keep whatever state
		// they had.
		if(unlockPlay) {
			categoryItems[CategoryPointer].GetThisUIItem().GetLevelInfoTimer().GetTransform().gameObject.SetActive(false);
			categoryItems[CategoryPointer].GetThisUIItem().GetLevelInfoXP().GetTransform().gameObject.SetActive(false);
		}
	}
	
	// update procetn in categry
	public void UpdateCategoryPercentText(int levelNumber, float score) {
		// Rebuilds the category's percentage from scratch: it walks all levels again, adds
		// scoreTrophies for each one in the same category and divides by three per sub item.
		int CategoryPointer = listofLevelsCategories[levelNumber];

		int categoryTrophies = 0;

		int levelNumber2 = 0;
		foreach(Level l in loader.gameDataHolder.challengeLevels.Values) {
			// Matches levels by category through listofLevelsCategories, so this walk must
			// enumerate the levels in the same order as GetInfo.
			if(listofLevelsCategories[levelNumber2] == CategoryPointer) {
				categoryTrophies += l.scoreTrophies;
			}
			levelNumber2++;
		}
		
		// Three cups per level is the most a category can collect; scoreTrophies values above 3
		// would push the text past 100%.
		float maxTrophies = categoryItems[CategoryPointer].GetSubItems().Count * 3;

		// maxTrophies is a float, so this divides in floating point rather than truncating. Example: 7
		// trophies of 12 gives 0.583, shown as 58%. A category with no sub items would divide by
		// zero here.
		float progressPercent = categoryTrophies/maxTrophies;
		
		progressPercent *= 100;

		// FloorToInt rounds down to a whole number and the result goes back into a float, so the
		// text shows 58 rather than 58.33.
		progressPercent = Mathf.FloorToInt(progressPercent);
		
		// Replaces the placeholder set when the card was built, with a colon added after Progress.
		categoryItems[CategoryPointer].GetThisUIItem().GetTrophy().GetText().GetTextMesh().text = " Progress: \n" + progressPercent + "%";
	}

	/// <summary>
	/// Sets the three bottom buttons straight from the flags, then applies each flag's branch in
	/// turn to the XP, the timer and the background shader. If more than one flag is true, the
	/// later branch overrides the earlier one's XP, timer and shader. levelNumber is the global
	/// index, turned into category and slot through the two lookup arrays.
	/// </summary>
	public void LockLevelButton(Level l, int levelNumber, bool lockWater = false, bool lockVip = false, bool unlockPlay = false) {
		int CategoryPointer = listofLevelsCategories[levelNumber];
		int levelPointer = levelPositionInCategory[levelNumber];
		
		// off all butons
		categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelButtonPlay().GetTransform().gameObject.SetActive(unlockPlay);
		categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelButtonWater().GetTransform().gameObject.SetActive(lockWater);
		categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelButtonVipCard().GetTransform().gameObject.SetActive(lockVip);
		
		if(lockVip) { 
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoXP().GetTransform().gameObject.SetActive(true);
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoTimer().GetTransform().gameObject.SetActive(false);
			// Shader.Find returns null when the shader is not found or not included in the build.
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetBCGImageItem().GetTransform().renderer.material.shader = Shader.Find("ZensaZo/SimpleGrayscale");
			// Writes the bare sumOfCostVip, without the x suffix used when the card was built.
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelButtonVipText().GetText().GetTextMesh().text = string.Empty + l.sumOfCostVip;
		}
		if(lockWater) { 
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoXP().GetTransform().gameObject.SetActive(false);
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoTimer().GetTransform().gameObject.SetActive(true);
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetBCGImageItem().GetTransform().renderer.material.shader = Shader.Find("ZensaZo/SimpleGrayscale");
			// Fetches the level again by its global index and writes its span's TotalSeconds,
			// converted by GlobalHelper.ConvertFlotToTime, under Wait.
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoTimer().GetText().GetTextMesh().text = "Wait\n" + GlobalHelper.ConvertFlotToTime((float) loader.gameDataHolder.GetLevel(levelNumber, ELevelType.challengeLevel).span.TotalSeconds);
		}
		if(unlockPlay) {
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoXP().GetTransform().gameObject.SetActive(false);
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetLevelInfoTimer().GetTransform().gameObject.SetActive(false);
			// Unlocked cards switch back to the unlit transparent shader, undoing the greyscale
			// from any earlier lock.
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetBCGImageItem().GetTransform().renderer.material.shader = Shader.Find("Unlit/Transparent");
		}
	}
	
	/// <summary>
	/// Turns the first trophyNumber cups gold and the rest grey; example: 2 gives slots 0 and 1
	/// gold and slot 2 grey.
	/// </summary>
	public void UpdateLevelTrophyIcon(int levelNumber, int trophyNumber) {
		int CategoryPointer = listofLevelsCategories[levelNumber];
		int levelPointer = levelPositionInCategory[levelNumber];
		
		// Both textures are loaded from Resources on every call; a missing texture comes back as
		// null through the as cast.
		Texture2D grey = Resources.Load ("Textures/UISystem/icons/icon_cup_black", typeof(Texture2D)) as Texture2D;
		Texture2D gold = Resources.Load ("Textures/UISystem/icons/icon_cup_gold", typeof(Texture2D)) as Texture2D;
		
		switch(trophyNumber) {
		case 0:
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(0).GetTransform().renderer.material.mainTexture = grey;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(1).GetTransform().renderer.material.mainTexture = grey;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(2).GetTransform().renderer.material.mainTexture = grey;
			break;
		case 1:
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(0).GetTransform().renderer.material.mainTexture = gold;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(1).GetTransform().renderer.material.mainTexture = grey;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(2).GetTransform().renderer.material.mainTexture = grey;
			break;
		case 2:
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(0).GetTransform().renderer.material.mainTexture = gold;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(1).GetTransform().renderer.material.mainTexture = gold;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(2).GetTransform().renderer.material.mainTexture = grey;
			break;
		case 3:
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(0).GetTransform().renderer.material.mainTexture = gold;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(1).GetTransform().renderer.material.mainTexture = gold;
			categoryItems[CategoryPointer].GetSubItems()[levelPointer].GetTrophies(2).GetTransform().renderer.material.mainTexture = gold;
			break;
		// Values outside 0 to 3 leave the cups as they were.
		default:
			break;
		}
	}
	

}
