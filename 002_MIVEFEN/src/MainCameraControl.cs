using System;
using UnityEngine;

public class MainCameraControl : MonoBehaviour {

	public void RotateAroundTarget (Vector3 target, float angle, float time) {
		throw new NotImplementedException ("see issue [D]");
	}
}
