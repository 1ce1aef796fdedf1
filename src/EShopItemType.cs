/// <summary>
/// Shop item kinds: none, VIP card, or water.
/// </summary>
public enum EShopItemType
{
	none,
	shopItemVipCard,
	shopItemWater
}
