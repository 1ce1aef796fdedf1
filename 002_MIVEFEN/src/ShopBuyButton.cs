using System;
using UnityEngine;

/// <summary>
/// Buys the shop item of its ShopItemUI.
/// </summary>
public class ShopBuyButton : AbstractButton {
	public static ToShopButton toVipPage;

	public override void OnClick () {
		throw new NotImplementedException ("see issue [C]");
	}
}
