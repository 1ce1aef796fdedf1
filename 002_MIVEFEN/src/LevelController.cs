using System;
using UnityEngine;

public class LevelController : MonoBehaviour {
	public MainLoader mainLoader;
	public Level thisLevel;
	public int shotsLeft;
	public GameObject shooter;
	public Vector3 shooterStartPosition;

	public void Shoot (CurveParams c) {
		throw new NotImplementedException ("see issue [D]");
	}
}
