/// <summary>
/// An item of the shop; group is the shop page it sits on. storeID names the store product for
/// items bought with money, price is in VIP cards otherwise.
/// </summary>
public class ShopItem {
	public int ID;
	public int group;
	public string name;
	public EShopItemType itemType;
	public int count;
	public int price;
	public string storeID;
	public string texturePath;
}
