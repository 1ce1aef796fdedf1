/*
 * Pairs a touch position with its phase in one small internal struct.
 */
using UnityEngine;

internal struct EditorTouch
{
	public Vector2 position;
	public TouchPhase phase;
}
