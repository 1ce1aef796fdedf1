/*
 * Relays Prime31 GPGManager callbacks to two static events of its own, onAuthenticateSuccessEvent
 * and onAuthenticateFailedEvent, which GameServices subscribes to. Instance finds an existing
 * component or creates one on an object named "EventListener" and keeps it across scene loads. The
 * component subscribes to GPGManager in OnEnable and unsubscribes in OnDisable. Authentication
 * results are passed on with their string argument. A loaded player is only logged, and sign-out
 * is ignored. After any instance is destroyed, Instance returns null for the rest of the run.
 */
using System;
using UnityEngine;
using Prime31;

public class GPGSEventListenerImpl : MonoBehaviour {
	public static event Action<string> onAuthenticateFailedEvent;
	public static event Action<string> onAuthenticateSuccessEvent;
	
	private static GPGSEventListenerImpl _instance;
	public static GPGSEventListenerImpl Instance
	{
		get
		{
			// Object is quitting no reference must be returned to this object
			if (applicationIsQuitting) {
				return null;
			}
			
			// Ensure that only one instance be in use
			lock(_lock)
			{
				if (_instance == null)
				{
					// Search for existing instance.
					_instance = (GPGSEventListenerImpl)FindObjectOfType(typeof(GPGSEventListenerImpl));
				}
				
				// More than one instance
				if (FindObjectsOfType(typeof(GPGSEventListenerImpl)).Length > 1)
				{
					// When duplicates exist, the cached or first-found instance is returned and
					// the others are left in place.
					return _instance;
				}
				
				if (_instance == null)
				{
					// No instance exists anywhere yet, so one is created and kept across scene
					// loads so that its GPGManager subscriptions survive.
					GameObject singleton = new GameObject();
					_instance = singleton.AddComponent<GPGSEventListenerImpl>();
					singleton.name = "EventListener";
					DontDestroyOnLoad(singleton);
				}
				
				return _instance;
			}
		}
	}
	
	#region Event listener management

	void OnEnable()
	{
		// Listen to all events for illustration purposes
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
		GPGManager.loadPlayerCompletedEvent += loadPlayerCompletedEvent;
		GPGManager.userSignedOutEvent += userSignedOutEvent;
	}
	void OnDisable()
	{
		// Remove all event handlers
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.loadPlayerCompletedEvent -= loadPlayerCompletedEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;
	}
	private static object _lock = new object();
	private static bool applicationIsQuitting = false;


	/// <summary>
	/// This method is empty. Calling it through Instance forces the singleton to exist, so it
	/// starts listening.
	/// </summary>
	public void Init () {
	}

	void OnDestroy() {
		// Any instance's destruction, including at application quit, sets this static flag. After
		// that, Instance returns null instead of creating a new object during teardown.
		applicationIsQuitting = true;
	}
	
	#endregion
	
	#region Event listener	
	
	private void authenticationSucceededEvent(string param)
	{
		// The null check skips raising the event when nothing is subscribed.
		if(onAuthenticateSuccessEvent != null) {
			onAuthenticateSuccessEvent(param);
		}
	}
	
	private void authenticationFailedEvent(string error)
	{
		if(onAuthenticateFailedEvent != null) {
			onAuthenticateFailedEvent(error);
		}
	}
	
	private void loadPlayerCompletedEvent(GPGPlayerInfo playerInfo, string error)
	{
		// Only a non-null player is logged, and the error string is ignored.
		if(playerInfo != null)
		{
			Utils.logObject(playerInfo);
		}
	}
	
	private void userSignedOutEvent()
	{
	}
	
	#endregion
}
