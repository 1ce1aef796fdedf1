using UnityEngine;

/// <summary>
/// One item of a shop page: its name, count, price and icon.
/// </summary>
public class ShopItemUI : MonoBehaviour {
	public TextMesh nameText;
	public TextMesh countText;
	public TextMesh priceText;
	public Renderer icon;
	public ShopItem item;

	public void SetupItem (ShopItem item) {
		this.item = item;
		nameText.text = item.name;
		countText.text = item.count + "x";
		if (!string.IsNullOrEmpty (item.storeID))
			priceText.text = Unibiller.GetPurchasableItemById (item.storeID).localizedPriceString;
		else
			priceText.text = item.price > 0 ? item.price + " VIP" : "FREE";
		icon.material.mainTexture = Resources.Load ("Textures/UISystem/" + item.texturePath, typeof(Texture2D)) as Texture;
	}
}
