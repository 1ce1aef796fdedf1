/*
 * Stretch mode: none, or stretch along Y.
 */
using UnityEngine;

public enum EStretchType
{
	none,
	stretchY
}
