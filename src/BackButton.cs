using UnityEngine;

public class BackButton : AbstractButton {

	/// <summary>
	/// Back to the page the open menu page came from; on a page with none, the exit popup.
	/// </summary>
	public static void Back () {
		GameObject page = BasicButton.activePages [0];
		PageController pc = page ? page.GetComponent<PageController> () : null;
		if (pc == null || pc.prevPage == null) {
			PopupHelper.ExitPopup ();
			return;
		}
		BasicButton.Open (pc.prevPage, 0);
		PlayerInfoController.UpdateAll ();
	}

	public override void OnClick () {
		Back ();
	}
}
