using System;
using UnityEngine;

/// <summary>
/// Opens the shop on shopPage.
/// </summary>
public class ToShopButton : BasicButton {
	public GameObject shopPage;

	public override void OnClick () {
		throw new NotImplementedException ("see issue [C]");
	}
}
