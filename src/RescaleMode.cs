/*
 * Whether rescaling changes an item's width or its height.
 */
using UnityEngine;

public enum RescaleMode
{
	changeWidth,
	changeHeight
}
