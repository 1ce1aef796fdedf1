using UnityEngine;

/// <summary>
/// Opens the shop on shopPage.
/// </summary>
public class ToShopButton : BasicButton {
	public GameObject shopPage;

	public override void OnClick () {
		Open (shopPage, 1);
		base.OnClick ();
	}
}
