/*
 * Each frame, places the object a fixed height above its parent, facing straight down, with its up
 * direction following the parent's forward. It requires a parent.
 */
using UnityEngine;

public class ShadowBlob : MonoBehaviour 
{	
	void Update () 
	{
		
		transform.position = transform.parent.position + (Vector3.up * 8.246965f);
		transform.rotation = Quaternion.LookRotation(-Vector3.up, transform.parent.forward);
	}
}
