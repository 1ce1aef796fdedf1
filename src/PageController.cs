/*
 * Holds a reference to a page GameObject in prevPage.
 */
using UnityEngine;

public class PageController :MonoBehaviour {
	public GameObject prevPage;
}
