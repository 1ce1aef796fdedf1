/*
 * Swings the object 60 degrees about the world Z axis and back, then pauses half a second,
 * repeating while turnOn is set. Start launches the Turn loop once. turnOn is checked only at the
 * top of each cycle, so clearing it ends the loop after the current cycle, and leaving it false at
 * start means no motion.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class SpotlightControl : MonoBehaviour 
{
	public float eulersX;
	public int marker;
	public float time;
	public float min;
	public float max;
	Transform _transform; 
	public bool turnOn;
	bool turning;

	void Start () 
	{
		_transform = transform;
		StartCoroutine(Turn());
	}

	public IEnumerator Turn()
	{
		while(turnOn)
		{
			if(!turning)
			{
				yield return StartCoroutine(MoveRight(1f));	
				turning = true;
			}
			
			if(turning)
			{
				yield return StartCoroutine(MoveRight(-1f));
				turning = false;
			}
			
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public IEnumerator MoveRight(float direction = 1f)
	{
		float t = 0f;
		float newRotation = 0;
		Quaternion oldRot = _transform.rotation;
		float end = direction * 60;
		
		while (t < 1f)
		{
			// t grows by 0.1 per second, so one swing lasts about ten seconds. The angle comes
			// from GlobalHelper.QuadEaseInOut with t, 0, end and 1.
			t += 0.1f * Time.deltaTime;
			newRotation = GlobalHelper.QuadEaseInOut(t, 0, end, 1);
			// The offset is applied to the rotation saved before the swing, so each frame's angle
			// is absolute rather than accumulated.
			_transform.rotation = Quaternion.AngleAxis(newRotation, Vector3.forward) * oldRot;
			yield return null;
		}
	}
}
