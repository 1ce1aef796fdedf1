/*
 * Builds the shop's pages from the loaded shop items. Start records the default page in the shared
 * active-page slot. Init, called from MainMenuController, shows only that page and places the
 * AdColony free item on the free page. It then instantiates one item per shop entry onto the page
 * for that entry's group.
 */
using UnityEngine;

public class ShopUIController : MonoBehaviour {

	public static ShopUIController instance;	
	public GameObject shopItemPrefab;
	public GameObject freeItemAdColonyPrefab;
	public GameObject[] shopPages;
	public GameObject shopMainPage;
	/// <summary>
	/// Index into shopPages of the page shown by default.
	/// </summary>
	private int shopActivePage = 2;	
	public ToShopButton toVipPage;
	private const int itemXOffset = 600;
	const int SHOP_GROUP_FREE = 0;

	void Start () {
		instance = this;
		// Page slot 1 is the shop page that Init shows, filled as soon as the shop loads.
		BasicButton.activePages[1] = shopPages[shopActivePage];
	}

	public void Init()
	{
		for (int i = 0; i<shopPages.Length; i++) {
			shopPages[i].SetActive(false);
		}
		shopPages [shopActivePage].SetActive (true);
		ShopBuyButton.toVipPage = toVipPage;
		GameObject itemInstance;
		Vector3 position = shopPages[SHOP_GROUP_FREE].transform.position;
	
		int targetPageID = SHOP_GROUP_FREE;

		itemInstance = Instantiate(freeItemAdColonyPrefab, position, Quaternion.identity) as GameObject;
		itemInstance.GetComponent<ShopItemUI>().SetupItem(GameDataHolder.instance.adColonySettings);
		itemInstance.transform.parent = shopPages [SHOP_GROUP_FREE].transform;
		shopPages [SHOP_GROUP_FREE].GetComponent<PaneSwipeNew> ().panes.Add (itemInstance.transform);
		position = shopPages [SHOP_GROUP_FREE].transform.position;
		targetPageID++;

		// Items are fetched by key 0 to Count - 1. The position resets to a page's origin whenever
		// an item's group differs from the previous one, so items of one group are expected to be
		// consecutive. Within a run, each item sits itemXOffset to the right: x, x+600, x+1200.
		for (int i = 0; i < GameDataHolder.instance.shopItems.Count; i++) {
			ShopItem si = GameDataHolder.instance.shopItems[i];
			if (si.group != targetPageID) {
				targetPageID = si.group;
				position = shopPages [targetPageID].transform.position;
			}
			itemInstance = Instantiate (shopItemPrefab, position, Quaternion.identity) as GameObject;
			itemInstance.GetComponent<ShopItemUI>().SetupItem(si);
			itemInstance.transform.parent = shopPages[targetPageID].transform;
			// Adding to panes lets the page's swipe component move the new item.
			shopPages [targetPageID].GetComponent<PaneSwipeNew> ().panes.Add (itemInstance.transform);
			position.x += itemXOffset;
		}
	}



}
