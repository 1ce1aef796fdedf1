using System;
using UnityEngine;

public class UIItemsUpdater : MonoBehaviour {

	public void Init (MainLoader m) {
		throw new NotImplementedException ("see issue [B]");
	}

	public void FirstRunUpdate () {
		throw new NotImplementedException ("see issue [B]");
	}
}
