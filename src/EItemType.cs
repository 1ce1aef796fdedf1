/*
 * Item kinds: none, water, VIP card, or ball.
 */
using UnityEngine;

public enum EItemType
{
	none,
	water,
	vipCard,
	ball
}
