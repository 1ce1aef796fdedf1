using UnityEngine;

/// <summary>
/// Buys the shop item of its ShopItemUI: water with VIP cards, VIP cards from the store, the free
/// item with a rewarded video.
/// </summary>
public class ShopBuyButton : AbstractButton {
	public static ToShopButton toVipPage;

	public override void OnClick () {
		ShopItem item = GetComponent<ShopItemUI> ().item;
		PlayerDataHolder player = PlayerDataHolder.instance;
		if (item == GameDataHolder.instance.adColonySettings)
			PopupHelper.MopubRewardedVideo ();
		else if (!string.IsNullOrEmpty (item.storeID))
			StoreManager.Purchase (item.storeID);
		else if (player.premiumPoints < item.price)
			toVipPage.OnClick ();
		else {
			player.ChangeGlobalScores (0, item.count, -item.price);
			PlayerInfoController.UpdateAll ();
		}
	}
}
