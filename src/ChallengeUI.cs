using System.Collections.Generic;
using UnityEngine;

public class ChallengeUI : MonoBehaviour
{
	private const int trainingTimerID = 0;
	public static ChallengeUI instance;

	private LevelController control;
	private Vector2 screenSize = new Vector2();

	public int mainUIHolderID = 0;
	private int mainUIPopUpID = 0;

	private int winTexID = 0;

	private int maxShotsID = 0;
	private int postMaxShotsID = 0;
	private int doneShotsID = 0;
	
	public List<List<UIItem>> rewardsCont = new List<List<UIItem>>();
	private float rewardXsize = 0;
	
	GameObject rewardRow;
	
	public ChallengeUI()
	{
		
	}
	
	/// <summary>
	/// Sets the static instance and caches the screen size. Call this before any Make method, since
	/// all the layout sizes come from screenSize.
	/// </summary>
	public void Init(LevelController c)
	{
		instance = this;
		control = c;
		screenSize = new Vector2(Screen.width, Screen.height);
	}
		
	/// <summary>
	/// A hidden collider, a fifth of the screen wide and 40% of its height, centred at the top. Its
	/// renderer is turned off so it takes touches without being drawn.
	/// </summary>
	public void MakeSwipeCatcher()
	{
		float xSize = screenSize.x * 0.2f;
		float ySize = screenSize.y * 0.40f; 
		
		string catcherSize = ""+xSize+","+ySize+"";
		
		int swipeCather1ID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			-10,//int _ID, 
			"", //string _name, 
			-2,//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(Screen.width/2f-xSize/2,Screen.height-ySize,0), //Vector3 startLocalPos,
			0,//int color0,
			new Vector2(),//Vector2 size, 
			catcherSize,//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			true//bool isInvestable = true 
			));
				
		Transform swipeCatcher1Trans = UIItemsController.Instance.GetUIItem(swipeCather1ID).GetTransform();
		// Renderer is used before the null check below.
		swipeCatcher1Trans.renderer.enabled = false;
		
		if(swipeCatcher1Trans != null)
		{
			swipeCatcher1Trans.collider.enabled = true;
			swipeCatcher1Trans.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Builds the top bar: a strip a tenth of the screen tall, with a square back button on the
	/// left and the shots-left text on the right.
	/// </summary>
	public void MakeTopBar(int id = 0)
	{
		int containerID = id;
		int totalShots = 10;
		// The shots text falls back to 10 when no level is loaded.
		if(control.thisLevel != null) totalShots = control.thisLevel.maxShots;
		Vector2 topBarSize = screenSize;
		topBarSize.y = topBarSize.y*0.1f;
		
		mainUIHolderID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+2,//int _ID, 
			"", //string _name, 
			containerID,//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperCenter, //EsnapType nowSnap, 
			EsnapType.upperCenter, // EsnapType snapToType, 
			new Vector3(0,0,0), //Vector3 startLocalPos,
			0,//int color0,
			topBarSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/other/grey_gradient_small",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.tileX,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			true//bool isInvestable = true 
			));
		
		//MAX SHOTS CONTAINER___________________________________
		
		Vector2 sizeOfMaxShotsBox = topBarSize;
		// A square whose side is the bar height. It is used for the back button and as the basic
		// unit of the layout.
		Vector2 squareSize = sizeOfMaxShotsBox;
		squareSize.x = squareSize.y;
		// The shots box is a quarter of the width left after two squares. On a 1080 by 1920 screen
		// the bar is 192 tall, so this gives (1080 - 384) × 0.25 = 174.
		sizeOfMaxShotsBox.x = sizeOfMaxShotsBox.x-(squareSize.x*2);
		sizeOfMaxShotsBox.x = sizeOfMaxShotsBox.x*0.25f;
		
		maxShotsID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+5,//int _ID, 
			"", //string _name, 
			(id+2),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperRight, //EsnapType nowSnap, 
			EsnapType.upperRight, // EsnapType snapToType, 
			new Vector3(0,0,1), //Vector3 startLocalPos,
			0,//int color0,
			sizeOfMaxShotsBox,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			new UITextItem( "shots left:"+totalShots, 4, EFontStyle.ExoBold, EsnapType.middleCenter),//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		// ___________________________________MAX SHOTS CONTAINER end
		
		Transform mainUITrans = UIItemsController.Instance.GetUIItem(mainUIHolderID).GetTransform();
		// Buttons
		UIItemsController.Instance.CreateUIItem(new UIItem(
			id+10,//int _ID, 
			"", //string _name, 
			(id+2),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,1), //Vector3 startLocalPos,
			0,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/icons/icon_back",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			new UIAction( EMainActionType.ButtonBack, 0,0, "mainMenu"),//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		if(mainUITrans != null)
		{
			mainUITrans.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Builds two full-screen popups that start hidden. The result popup, id+20, shows the win or
	/// lose banner, the shots used against the maximum, and an OK button. OK opens the rewards
	/// popup, id+29, which shows the reward holders and a claim button. The IDs used run from id+20
	/// to id+48, so a second UI given an id less than 49 apart would reuse IDs.
	/// </summary>
	public void MakeEndGamePopUp(int id = 0)
	{
		int containerID = id;
		int doneShots = 0;
		int maxShots = 0;
		
		if(control != null)
		{
			if(control.thisLevel != null)
			{
				maxShots = control.thisLevel.maxShots;
				// Shots used at build time. ShowRewards sets it again when the level ends.
				doneShots = control.thisLevel.maxShots-control.shotsLeft;
			}
		}
		
		Vector2 topBarSize = screenSize;
		
		topBarSize.y = topBarSize.y*0.1f;
				
		Vector2 squareSize = topBarSize;
		squareSize.x = squareSize.y;
		
		// The button width is 1.5 times the bar height. With a bar height of 108 the button is 162
		// by 108.
		float buttonWidthRatio = 1.5f;
		
		Vector2 popupButtonSize = topBarSize;
		popupButtonSize.x = popupButtonSize.y;
		popupButtonSize.x = popupButtonSize.x*buttonWidthRatio;
		
		float doubleSquareYsize = popupButtonSize.y*2;
		
		// Half the bar height. The buttons are pulled down by this much so they hang half below
		// the bottom edge of the board.
		float buttonDropOffset = popupButtonSize.y/2;
		
		//POP UP HOLDER
		mainUIPopUpID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+20,//int _ID, 
			"", //string _name, 
			containerID,//int containerID, 
			false,//bool collisionEnabled,
			id+20,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,220), //Vector3 startLocalPos,
			0,//int color0,
			new Vector2(),//Vector2 size, 
			"100%,100%",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			true//bool isInvestable = true 
			));
		winTexID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+21,//int _ID, 
			"", //string _name, 
			(id+20),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			topBarSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/buttons/button_red",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.tileX,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			  new UITextItem( "You Lost!", 5, EFontStyle.ExoBold, EsnapType.middleCenter),//UITextItem uiText = null,
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		// Buttons
		UIItemsController.Instance.CreateUIItem(new UIItem(
			id+22,//int _ID, 
			"", //string _name, 
			(id+20),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.lowerCenter, //EsnapType nowSnap, 
			EsnapType.lowerCenter, // EsnapType snapToType, 
			new Vector3(0,-buttonDropOffset,2), //Vector3 startLocalPos,
			0,//int color0,
			popupButtonSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/buttons/button_green",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.tileX,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			new UITextItem( "OK", 5, EFontStyle.ExoBold, EsnapType.middleCenter),//UITextItem uiText = null, 
			new UIAction( EMainActionType.openID, id+29, id+20, "challengeLevel", 0, transform),//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//POP UP SCOREBOARD BOG
		topBarSize.y = topBarSize.y+doubleSquareYsize;
		
		UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+23,//int _ID, 
			"", //string _name, 
			(id+20),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.lowerCenter, //EsnapType nowSnap, 
			EsnapType.lowerCenter, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			topBarSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/other/grey_gradient_small",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.tileX,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//DID LABEL
		int didLabelID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+24,//int _ID, 
			"", //string _name, 
			(id+23),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperCenter, //EsnapType nowSnap, 
			EsnapType.upperRight, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			  new UITextItem( "in", 5, EFontStyle.ExoBold, EsnapType.middleCenter),//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//DONE SHOTS ICON
		int doneShotsIcon = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+25,//int _ID, 
			"", //string _name, 
			(id+23),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperRight, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			didLabelID,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/icons/icon_target",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		
		//DONE SHOTS
		doneShotsID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+26,//int _ID, 
			"", //string _name, 
			(id+23),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperRight, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			doneShotsIcon,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/icons/icon_target",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			  new UITextItem( ""+doneShots, 5, EFontStyle.ExoBold, EsnapType.middleCenter),//UITextItem uiText = null,
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//POST MAX SHOTS
		postMaxShotsID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+27,//int _ID, 
			"", //string _name, 
			(id+23),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperCenter, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			  new UITextItem( ""+maxShots, 5, EFontStyle.ExoBold, EsnapType.middleCenter),//UITextItem uiText = null,
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		
		//SHOTS LABEL
		UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+28,//int _ID, 
			"", //string _name, 
			(id+23),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperRight, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			postMaxShotsID,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			  new UITextItem( "shots", 5, EFontStyle.ExoBold, EsnapType.middleLeft),//UITextItem uiText = null,
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		
		
		// finish button popup
		// Buttons
		UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+29,//int _ID, 
			"", //string _name, 
			containerID,//int containerID, 
			false,//bool collisionEnabled,
			(id+29),//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,220), //Vector3 startLocalPos,
			0,//int color0,
			new Vector2(),//Vector2 size, 
			"100%,100%",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			true//bool isInvestable = true 
			));
		
		UIItemsController.Instance.CreateUIItem(new UIItem(
			id+30,//int _ID, 
			"", //string _name, 
			id+29,//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.lowerCenter, //EsnapType nowSnap, 
			EsnapType.lowerCenter, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			topBarSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/other/grey_gradient_small",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.tileX,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//CLAIM REWARDS BUTTON
		UIItemsController.Instance.CreateUIItem(new UIItem(
			id+31,//int _ID, 
			"", //string _name, 
			id+29,//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.lowerCenter, //EsnapType nowSnap, 
			EsnapType.lowerCenter, // EsnapType snapToType, 
			new Vector3(0,-buttonDropOffset,4), //Vector3 startLocalPos,
			0,//int color0,
			popupButtonSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/buttons/button_green",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.tileX,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			  new UITextItem( "claim", 5, EFontStyle.ExoBold, EsnapType.middleCenter, new Color32(), new Rect(), ETextScaleType.scaleX),//UITextItem uiText = null, 
			new UIAction( EMainActionType.BackFromLevel, 0,0, "mainMenu"),//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//FIRST REWARD HOLDER
		Vector2 rewardTypeSize = squareSize;
		// One reward holder is three bar-height squares wide: a plus icon, a type icon and a
		// count. rewardXsize keeps this width for spacing the row in PositionRewards.
		rewardTypeSize.x = rewardTypeSize.x*3;
		rewardXsize = rewardTypeSize.x;
		
		int firstHolderID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+32,//int _ID, 
			"", //string _name, 
			(id+30),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			rewardTypeSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			null,//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//ADD ICON REWARD TYPE
		UIItemsController.Instance.CreateUIItem(new UIItem(
			id+33,//int _ID, 
			"", //string _name, 
			(id+32),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(0,0,2), //Vector3 startLocalPos,
			0,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/icons/icon_plus_white",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//ADD ICON TYPE ICON
		int trophyIconID = UIItemsController.Instance.CreateUIItem(new UIItem(
			id+34,//int _ID, 
			"", //string _name, 
			(id+32),//int containerID, 
			true,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(squareSize.y,0,2), //Vector3 startLocalPos,
			0,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/icons/icon_points",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null,//UIBorder border = null, 
			null,//UITextItem uiText = null, 
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//FIRST REWARD 
		int trophyCountID = UIItemsController.Instance.CreateUIItem(new UIItem( 
			id+35,//int _ID, 
			"", //string _name, 
			(id+32),//int containerID, 
			false,//bool collisionEnabled,
			-1,//int linkedPopUp, 
			EsnapType.upperLeft, //EsnapType nowSnap, 
			EsnapType.upperLeft, // EsnapType snapToType, 
			new Vector3(squareSize.y*2,0,2), //Vector3 startLocalPos,
			0,//int color0,
			squareSize,//Vector2 size, 
			"",//string size = "", 
			0,//int rotation = 0, 
			false,//bool flipTexture = false, 
			"UISystem/icons/icon_points",//string texturePath = null, 
			null,//Texture texture = null, 
			ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
			ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
			null, //UIBorder border = null, 
			  new UITextItem( "0", 5, EFontStyle.ExoBold, EsnapType.middleLeft),//UITextItem uiText = null,
			null,//UIAction action = null, 
			null,//UIAction[] actionList = null, 
			false,//bool isPopUp = false, 
			ElistType.vertical, //ElistType eListType = ElistType.vertical,
			false//bool isInvestable = true 
			));
		
		//REPEAT FOR ALL THREE REWARDS.....................................
		
		for(int i = 1; i<4;i++)
		{
			List<UIItem> rewardItems = new List<UIItem>();
			
			//FIRST REWARD HOLDER
			int currentHolder = UIItemsController.Instance.CreateUIItem(new UIItem( 
				id+33+4*i,//int _ID, 
				"", //string _name, 
				(id+30),//int containerID, 
				false,//bool collisionEnabled,
				-1,//int linkedPopUp, 
				EsnapType.upperLeft, //EsnapType nowSnap, 
				EsnapType.upperLeft, // EsnapType snapToType, 
				new Vector3(0,0,2), //Vector3 startLocalPos,
				0,//int color0,
				rewardTypeSize,//Vector2 size, 
				"",//string size = "", 
				0,//int rotation = 0, 
				false,//bool flipTexture = false, 
				null,//string texturePath = null, 
				null,//Texture texture = null, 
				ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
				ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
				null, //UIBorder border = null, 
				null,//UITextItem uiText = null, 
				null,//UIAction action = null, 
				null,//UIAction[] actionList = null, 
				false,//bool isPopUp = false, 
				ElistType.vertical, //ElistType eListType = ElistType.vertical,
				false//bool isInvestable = true 
				));
			
			//ADD ICON REWARD TYPE
			UIItemsController.Instance.CreateUIItem(new UIItem(
				id+34+4*i,//int _ID, 
				"", //string _name, 
				(id+33+4*i),//int containerID, 
				true,//bool collisionEnabled,
				-1,//int linkedPopUp, 
				EsnapType.upperLeft, //EsnapType nowSnap, 
				EsnapType.upperLeft, // EsnapType snapToType, 
				new Vector3(0,0,2), //Vector3 startLocalPos,
				0,//int color0,
				squareSize,//Vector2 size, 
				"",//string size = "", 
				0,//int rotation = 0, 
				false,//bool flipTexture = false, 
				"UISystem/icons/icon_plus_white",//string texturePath = null, 
				null,//Texture texture = null, 
				ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
				ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
				null,//UIBorder border = null, 
				null,//UITextItem uiText = null, 
				null,//UIAction action = null, 
				null,//UIAction[] actionList = null, 
				false,//bool isPopUp = false, 
				ElistType.vertical, //ElistType eListType = ElistType.vertical,
				false//bool isInvestable = true 
				));
			
			//ADD ICON TYPE ICON
			int rewardIconID = UIItemsController.Instance.CreateUIItem(new UIItem(
				id+35+4*i,//int _ID, 
				"", //string _name, 
				(id+33+4*i),//int containerID, 
				true,//bool collisionEnabled,
				-1,//int linkedPopUp, 
				EsnapType.upperLeft, //EsnapType nowSnap, 
				EsnapType.upperLeft, // EsnapType snapToType, 
				new Vector3(squareSize.y,0,2), //Vector3 startLocalPos,
				0,//int color0,
				squareSize,//Vector2 size, 
				"",//string size = "", 
				0,//int rotation = 0, 
				false,//bool flipTexture = false, 
				"UISystem/icons/icon_water",//string texturePath = null, 
				null,//Texture texture = null, 
				ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
				ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
				null,//UIBorder border = null, 
				null,//UITextItem uiText = null, 
				null,//UIAction action = null, 
				null,//UIAction[] actionList = null, 
				false,//bool isPopUp = false, 
				ElistType.vertical, //ElistType eListType = ElistType.vertical,
				false//bool isInvestable = true 
				));
			
			//FIRST REWARD 
			int rewardCountID = UIItemsController.Instance.CreateUIItem(new UIItem( 
				id+36+4*i,//int _ID, 
				"", //string _name, 
				(id+33+4*i),//int containerID, 
				false,//bool collisionEnabled,
				-1,//int linkedPopUp, 
				EsnapType.upperLeft, //EsnapType nowSnap, 
				EsnapType.upperLeft, // EsnapType snapToType, 
				new Vector3(squareSize.y*2,0,2), //Vector3 startLocalPos,
				0,//int color0,
				squareSize,//Vector2 size, 
				"",//string size = "", 
				0,//int rotation = 0, 
				false,//bool flipTexture = false, 
				null,//string texturePath = null, 
				null,//Texture texture = null, 
				ETextureStyle.none,//ETextureStyle textureStyle = ETextureStyle.none, 
				ELayuotChildren.none,//ELayuotChildren childLayout = ELayuotChildren.none, 
				null, //UIBorder border = null, 
				  new UITextItem( "0", 5, EFontStyle.ExoBold, EsnapType.middleLeft),//UITextItem uiText = null,
				null,//UIAction action = null, 
				null,//UIAction[] actionList = null, 
				false,//bool isPopUp = false, 
				ElistType.vertical, //ElistType eListType = ElistType.vertical,
				false//bool isInvestable = true 
				));
			
			// Each list holds the holder, the type icon and the count, at indices 0, 1 and 2.
			// MakeCorrectRewards and PositionRewards depend on this order.
			rewardItems.Add (UIItemsController.Instance.GetUIItem(currentHolder));
			rewardItems.Add (UIItemsController.Instance.GetUIItem(rewardIconID));
			rewardItems.Add (UIItemsController.Instance.GetUIItem(rewardCountID));
			
			rewardsCont.Add (rewardItems);
		}
		
		// ..................................
		// ONE MORE REWARD OBJECT FOR TROPHIES!!!
		// ..................................
		
		List<UIItem> trophyRW = new List<UIItem>();
		
		trophyRW.Add(UIItemsController.Instance.GetUIItem(firstHolderID));
		trophyRW.Add(UIItemsController.Instance.GetUIItem(trophyIconID));
		trophyRW.Add(UIItemsController.Instance.GetUIItem(trophyCountID));
		
		// The trophy list is added last, so it is always at index 3.
		rewardsCont.Add (trophyRW);
		
		// Rewards are filled in before the popup is hidden, while every item can still be reached.
		MakeCorrectRewards();
		
		Transform mainUITrans = UIItemsController.Instance.GetUIItem(mainUIPopUpID).GetTransform();
		
		if(mainUITrans != null)
		{
			mainUITrans.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sets icons and counts on the bronze, silver and gold reward lists, rewardsCont[0] to [2].
	/// Index 1 of each list is the icon and index 2 is the count text. It needs the lists filled by
	/// MakeEndGamePopUp. A reward type that matches none of the checks keeps the water icon and the
	/// count "0".
	/// </summary>
	public void MakeCorrectRewards()
	{
		if(control != null)
		{
			if(control.thisLevel != null)
			{
				if(control.thisLevel.challengeBronzeRewardID == ERewardType.water)
				{
					rewardsCont[0][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeBronzeRewardCount;
				}
				
				if(control.thisLevel.challengeSilverRewardID == ERewardType.water)
				{
					rewardsCont[1][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeSilverRewardCount;
				}
				
				if(control.thisLevel.challengeGoldRewardID == ERewardType.water)
				{
					rewardsCont[2][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeGoldRewardCount;
				}
				
				if(control.thisLevel.challengeBronzeRewardID == ERewardType.vipCard)
				{
					// Only the icon texture of the holder's icon child is replaced. The holder's
					// own layout is not changed.
					rewardsCont[0][1].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/icons/icon_vip_card", typeof(Texture2D))as Texture2D;
					rewardsCont[0][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeBronzeRewardCount;
				}
				
				if(control.thisLevel.challengeSilverRewardID == ERewardType.vipCard)
				{
					rewardsCont[1][1].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/icons/icon_vip_card", typeof(Texture2D))as Texture2D;
					rewardsCont[1][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeSilverRewardCount;
				}
				
				if(control.thisLevel.challengeGoldRewardID == ERewardType.vipCard)
				{
					rewardsCont[2][1].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/icons/icon_vip_card", typeof(Texture2D))as Texture2D;
					rewardsCont[2][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeGoldRewardCount;
				}
				
				
				// Reward type values above 2 select a ball. allBalls is indexed by the value minus
				// 3, so value 3 maps to allBalls[0]. A value past the end of allBalls throws.
				if(control.thisLevel.challengeBronzeRewardID > ERewardType.vipCard)
				{
					rewardsCont[0][1].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/"+control.mainLoader.gameDataHolder.allBalls[(int)control.thisLevel.challengeBronzeRewardID-3].texturePath, typeof(Texture2D))as Texture2D;
					rewardsCont[0][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeBronzeRewardCount;
				}
				
				if(control.thisLevel.challengeSilverRewardID > ERewardType.vipCard)
				{
					rewardsCont[1][1].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/"+control.mainLoader.gameDataHolder.allBalls[(int)control.thisLevel.challengeSilverRewardID-3].texturePath, typeof(Texture2D))as Texture2D;
					rewardsCont[1][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeSilverRewardCount;
				}
				
				if(control.thisLevel.challengeGoldRewardID > ERewardType.vipCard)
				{
					rewardsCont[2][1].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/"+control.mainLoader.gameDataHolder.allBalls[(int)control.thisLevel.challengeGoldRewardID-3].texturePath, typeof(Texture2D))as Texture2D;
					rewardsCont[2][2].GetText().GetTextMesh().text = ""+control.thisLevel.challengeGoldRewardCount;
				}
			}
		}
	}
	
	/// <summary>
	/// This does nothing for a lost game. The lose text and red texture set in MakeEndGamePopUp
	/// stay as they are. MakeEndGamePopUp must run first, because this reads rewardsCont[3] and the
	/// popup IDs.
	/// </summary>
	public void ShowRewards(int oldScore = 0, EGamePlayWinState winState = EGamePlayWinState.lost)
	{
		
		if(winState == EGamePlayWinState.lost)
		{
			return;
		}
		
		if(control != null)
		{
			if(control.shooter != null)
			{
				Vector3 lookatShooter = control.shooterStartPosition;
				
				lookatShooter.y = lookatShooter.y+1;
				
				Camera.main.transform.GetComponent<MainCameraControl>().RotateAroundTarget(lookatShooter,3,10);
			}
		}
		
		
		
		int doneShots = 0;
		int maxShots = 0;
		
		// The top bar is hidden before the popup is shown, so the two do not overlap.
		Transform mainUITrans = UIItemsController.Instance.GetUIItem(mainUIHolderID).GetTransform();
		if(mainUITrans != null)
		{
			mainUITrans.gameObject.SetActive(false);
		}
		
		if(winState == EGamePlayWinState.won)
		{
			// Only a won state switches the banner to the win text and the green texture. Any
			// other state that is not lost keeps the lose text.
			UIItemsController.Instance.GetUIItem(winTexID).GetText().GetTextMesh().text = "Congratulations! You won!";
			UIItemsController.Instance.uiItemsDict[winTexID].GetTransform().renderer.material.mainTexture = Resources.Load("Textures/UISystem/buttons/button_green", typeof(Texture2D))as Texture2D;
		}
		
		if(control != null)
		{
			if(control.thisLevel != null)
			{
				maxShots = control.thisLevel.maxShots;
				// Shots used is maxShots minus shotsLeft. With 10 max and 3 left, 7 is shown. Both
				// values stay 0 when there is no level.
				doneShots = control.thisLevel.maxShots-control.shotsLeft;
			}
		}
		
		UIItemsController.Instance.GetUIItem(postMaxShotsID).GetText().GetTextMesh().text = ""+maxShots;
		UIItemsController.Instance.GetUIItem(doneShotsID).GetText().GetTextMesh().text = ""+doneShots;
		
		if(control.thisLevel != null)
		{
			// The trophy line shows only the trophies gained this level: the current scoreTrophies
			// minus the oldScore passed in. This line reads control.thisLevel without the null
			// check used above it.
			rewardsCont[3][2].GetText().GetTextMesh().text = ""+(control.thisLevel.scoreTrophies-oldScore);
		}
		
		Transform mainUIPopUpTrans = UIItemsController.Instance.GetUIItem(mainUIPopUpID).GetTransform();
		
		if(mainUIPopUpTrans != null)
		{
			mainUIPopUpTrans.gameObject.SetActive(true);
		}
		
		if(control != null)
		{
			if(control.thisLevel != null)
			{
				// Positioning runs after the popup is activated. It reads world positions from
				// holders under the popup and turns their GameObjects on.
				int newScore = control.thisLevel.scoreTrophies;
				PositionRewards(oldScore, newScore);
			}
		}
	}
	
	//POSITION REWARD OBJECTS ACCORDING TO WHAT YOU GOT -----------------------------
	private void PositionRewards(int oldScore, int newScore)
	{
		List<Transform> rewardsToPosition = new List<Transform>();
		
		//always use trophy reward!
		rewardsToPosition.Add(rewardsCont[3][0].GetTransform());
		
		// Every holder, the trophy one included, is hidden first. Only the holders placed in the
		// loop below are shown again, so rewards not earned this time stay hidden.
		for(int hideAll = 0; hideAll < 4; hideAll++)
		{
			rewardsCont[hideAll][0].GetTransform().gameObject.SetActive(false);
		}
		
		
		// Each trophy point above oldScore adds one reward holder, walking down from newScore.
		// Index i-1 maps 1, 2 and 3 to the bronze, silver and gold lists. With oldScore 0 and
		// newScore 2 the silver and then the bronze holder are added. A newScore above 3 would
		// index the trophy list or go past the end.
		for(int i = newScore; i > oldScore; i--)
		{
			//number 1 is bronze reward, 2 is silver, 3 is gold
			
			rewardsToPosition.Add(rewardsCont[i-1][0].GetTransform());
		}
		//________________________________
		
		//create rewardRow
		rewardRow = new GameObject("rewardRow");
		// The new root starts at the trophy holder's position. The offsets below are measured from
		// it, so the trophy holder is always the leftmost slot.
		rewardRow.transform.position = rewardsToPosition[0].position;
		
		Transform rewardRowParent = null;
		
		for(int j = 0; j<rewardsToPosition.Count; j++)
		{
			// Only the last holder's old parent is kept. The root is attached to that parent at
			// the end.
			rewardRowParent = rewardsToPosition[j].parent;
			// The holder is unparented before it is moved, so the world position set below is not
			// changed by the old parent's transform.
			rewardsToPosition[j].parent = null;

			Vector3 thisPos = rewardsToPosition[j].position;
			Vector3 screenPoint = UIItemsController.Instance.uiCamera.WorldToScreenPoint(thisPos);
			// Each slot is shifted right by one reward width in screen space. With rewardXsize
			// 300, slot j = 2 sits 600 pixels to the right of the trophy holder.
			screenPoint.x = screenPoint.x + j*rewardXsize;
			Vector3 worldPos = UIItemsController.Instance.uiCamera.ScreenToWorldPoint(screenPoint);
			rewardsToPosition[j].position = worldPos;
			rewardsToPosition[j].parent = rewardRow.transform;
			rewardsToPosition[j].gameObject.SetActive(true);
		}
		
		// This runs after every holder has been reparented, so moving the root moves the whole row
		// together.
		Vector3 zeroCenter = rewardRow.transform.position;
		Vector3 screenCenter = UIItemsController.Instance.uiCamera.WorldToScreenPoint(zeroCenter);
		// Only x is recentred; y and depth come from the root's current screen point. With a
		// screen width of 1080, three slots and rewardXsize 300, the left edge goes to 540 - 450 =
		// 90.
		screenCenter.x = (Screen.width / 2f) - ((rewardsToPosition.Count*rewardXsize) /2);
		Vector3 translatedCenter = UIItemsController.Instance.uiCamera.ScreenToWorldPoint(screenCenter);
		rewardRow.transform.position = translatedCenter;
		
		// rewardRowParent is null only if the last holder had no parent. In that case the root
		// stays at the scene root.
		if(rewardRowParent != null)
		{
			rewardRow.transform.parent = rewardRowParent;
		}
	}

	/// <summary>
	/// Updates the top bar text. MakeTopBar must have run, or maxShotsID is still 0.
	/// </summary>
	public void ChangeShots(int shotsLeft)
	{
		UIItem shotsText = UIItemsController.Instance.GetUIItem(maxShotsID);
		shotsText.GetText().GetTextMesh().text= "shots left:"+shotsLeft;
	}
	
	private	void CenterContainers(int gainedScore = 0)
	{
		int oldScore = 0;
		
		if(control.thisLevel != null) oldScore = control.thisLevel.scoreTrophies;
		
		// Between 1 and 3 slots: the trophy slot plus the containers gained.
		int gainedContainers = Mathf.Clamp(gainedScore-oldScore+1, 1,3);
		
		float thisXsize = 192;
		
		float[] gainedPositions = GetPositions(0, thisXsize, gainedContainers, screenSize.x);
		
		
		for(int j = oldScore; j<gainedScore; j++)
		{
			Transform parOb = rewardsCont[j][0].GetTransform().parent;
			rewardsCont[j][0].GetTransform().parent = null;
			
			Vector3 thisPos = rewardsCont[j][0].GetTransform().position;
			Vector3 screenPoint = UIItemsController.Instance.uiCamera.WorldToScreenPoint(thisPos);
			
			screenPoint.x = gainedPositions[j-oldScore+1];
			
			Vector3 worldPos = UIItemsController.Instance.uiCamera.ScreenToWorldPoint(screenPoint);
			
			rewardsCont[j][0].GetTransform().position = worldPos;
			
			rewardsCont[j][0].GetTransform().parent = parOb;
		}
		
		Transform trophyPar = rewardsCont[3][0].GetTransform().parent;
		rewardsCont[3][0].GetTransform().parent = null;
		
		Vector3 trophyPos = rewardsCont[3][0].GetTransform().position;
		Vector3 trophyScreenPoint = UIItemsController.Instance.uiCamera.WorldToScreenPoint(trophyPos);
		
		trophyScreenPoint.x = gainedPositions[0];
		
		Vector3 trophyWorldPos = UIItemsController.Instance.uiCamera.ScreenToWorldPoint(trophyScreenPoint);
		
		rewardsCont[3][0].GetTransform().position = trophyWorldPos;
		
		rewardsCont[3][0].GetTransform().parent = trophyPar;
	}
	
	private float[] GetPositions(float zeroXpos, float objectSize, int objects, float containerSize)
	{
		float[] xPositions = new float[objects];
			
		float halfConSize = containerSize/2;
			
		for(int i = 0; i<objects; i++)
		{
			// Centres a row of objects of equal size in the container. With a container of 1080, 3
			// objects and a size of 192, the positions are 252, 444 and 636. objects must be at
			// least 1.
			xPositions[i] = zeroXpos + halfConSize-((objectSize*objects)/2)+(i*objectSize);
		}
		
		return xPositions;
	}
	
}
