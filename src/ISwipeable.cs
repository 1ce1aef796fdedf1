/*
 * Implemented by objects that respond to a swipe given as a position delta.
 */
using UnityEngine;

public interface ISwipeable 
{
	void OnSwipe(Vector3 deltaPosition); 
}
