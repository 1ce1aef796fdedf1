using System;
using UnityEngine;

public class ShopItemUI : MonoBehaviour {

	public void SetupItem (ShopItem item) {
		throw new NotImplementedException ("see issue [C]");
	}
}
