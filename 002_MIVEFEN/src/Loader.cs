using System;
using UnityEngine;

public class Loader : MonoBehaviour {

	public static Loader instance {
		get { throw new NotImplementedException ("see issue [B]"); }
	}

	public void ShowLoader () {
		throw new NotImplementedException ("see issue [B]");
	}

	public void HideLoader (bool fade, bool immediate, bool enableInput) {
		throw new NotImplementedException ("see issue [B]");
	}

	public void UpdateLoadingText () {
		throw new NotImplementedException ("see issue [B]");
	}

	public void LoadingFinished () {
		throw new NotImplementedException ("see issue [B]");
	}
}
