using System;
using System.Collections;
using UnityEngine;

public class FingerTrail : MonoBehaviour {

	public void Init () { throw new NotImplementedException ("see issue [D]"); }
	public IEnumerator DrawFingerTrail () { throw new NotImplementedException ("see issue [D]"); }
	public IEnumerator Reset () { throw new NotImplementedException ("see issue [D]"); }
	public Vector3 GetFirstPoint () { throw new NotImplementedException ("see issue [D]"); }
	public Vector3 GetMiddlePoint () { throw new NotImplementedException ("see issue [D]"); }
	public Vector3 GetLastPoint () { throw new NotImplementedException ("see issue [D]"); }
}
