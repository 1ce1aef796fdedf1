/// <summary>
/// Actions that UI controls can request: screen navigation, shop purchases, level play, ball
/// selection, pop-ups, and the player's sex and nation swaps, with none as the empty action.
/// </summary>
public enum EMainActionType
{
	none,
	OpenHome,
	OpenPlay,
	OpenShop,
	OpenSettings,
	OpenPlayer,
	OpenTraining,
	OpenTournament,
	OpenChallenge,
	BackToPlayMenu,
	closeListsContainer,
	openList,
	openID,
	playLevel,
	BackFromLevel,
	DefenseOfenseSwap,
	BuyShopItem,
	BackFromElimination,
	OpenElimination,
	ResetElimination,
	DisplayMessage,
	UnlockWithWater,
	openShopGroup,
	openBallMenu,
	selectBall,
	RunMethod,
	ClosePlayer,
	OpenFree,
	OpenInfo,
	menuPlayerSexSwap,
	menuPlayerNationSwap,
	OpenShopCategory,
	OpenPopUp,
	ClosePopUp,
	showAchievements,
	ButtonBack
}
