using System;
using UnityEngine;

public class BackButton : AbstractButton {

	public static void Back () {
		throw new NotImplementedException ("see issue [C]");
	}

	public override void OnClick () {
		Back ();
	}
}
