using UnityEngine;

/// <summary>
/// Opens targetPage in place of the page open in its page group; activePages holds the open page
/// of each group (0: the menu, 1: the shop).
/// </summary>
public class BasicButton : AbstractButton {
	public static GameObject[] activePages = new GameObject[2];

	public GameObject targetPage;
	public int pageGroupID;
	public bool firstPage;
	public GameObject prevPage;

	public override void OnClick () {
		Open (targetPage, pageGroupID);
		if (prevPage)
			targetPage.GetComponent<PageController> ().prevPage = prevPage;
		PlayerInfoController.UpdateAll ();
	}

	public static void Open (GameObject page, int group) {
		if (activePages [group] && activePages [group] != page)
			activePages [group].SetActive (false);
		page.SetActive (true);
		activePages [group] = page;
	}
}
