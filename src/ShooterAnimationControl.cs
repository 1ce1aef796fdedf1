/*
 * Records the hips' position when control starts and again when it stops. The hips' local position
 * is transformed through this object's transform. LateUpdate reads the startControl flag each
 * frame.
 */
using UnityEngine;

public class ShooterAnimationControl : MonoBehaviour 
{
	public Transform hips;
	public Vector3 hipsPos;
	public Vector3 hipsLastPos;
	
	public bool startControl;
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void LateUpdate() 
	{
		if (startControl)
		{
		}
	}
	
	public void StartControl()
	{
		hipsPos = transform.TransformPoint( hips.localPosition );
	}
	
	public void StopControl()
	{
		hipsLastPos = transform.TransformPoint( hips.localPosition );
	}
}
