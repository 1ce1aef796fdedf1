/*
 * Static facade over Prime31 PlayGameServices for sign-in, sign-out and achievements. Init makes
 * sure the GPGSEventListenerImpl relay exists, then starts authentication. AuthenticatePlayer
 * attaches handlers to the relay's success and failure events before asking Play Games to
 * authenticate. When a handler receives a result, it detaches itself. This class's own component
 * singleton, when destroyed, marks the app as quitting and removes both handlers.
 */
using UnityEngine;
using Prime31;
using System;

public class GameServices : MonoBehaviour {

	private static GameServices _instance;

	private static bool applicationIsQuitting = false;
	
	private static object _lock = new object();

	public static GameServices Instance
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
					_instance = (GameServices)FindObjectOfType(typeof(GameServices));
				}
				
				// More than one instance
				if (FindObjectsOfType(typeof(GameServices)).Length > 1)
				{
					// When duplicates exist, the cached or first-found instance is returned and
					// the others are left in place.
					return _instance;
				}
				
				if (_instance == null)
				{
					GameObject singleton = new GameObject();
					_instance = singleton.AddComponent<GameServices>();
					singleton.name = "(singleton) " + typeof(GameServices).ToString();
					DontDestroyOnLoad(singleton);
				}
				
				return _instance;
			}
		}
	}

	void OnDestroy() {
		// After this, Instance returns null instead of creating a new object during teardown.
		applicationIsQuitting = true;

		GPGSEventListenerImpl.onAuthenticateFailedEvent -= OnAuthError;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent -= OnAuthOk;
	}


	// Public function to instantiate every necessary module
	public static void Init()
	{
		// Touching Instance creates the relay if needed, so that it is subscribed to GPGManager
		// before authenticate runs.
		GPGSEventListenerImpl.Instance.Init ();

		AuthenticatePlayer();
	}

	// Tries to authenticate the player and fires the authenticationSucceededEvent/authenticationFailedEvent event
	public static void AuthenticatePlayer()
	{
		// Removing a handler before adding it keeps at most one subscription of each, so calling
		// this repeatedly never fires a handler twice. Removing a handler that is not attached
		// does nothing.
		GPGSEventListenerImpl.onAuthenticateFailedEvent -= OnAuthError;
		GPGSEventListenerImpl.onAuthenticateFailedEvent += OnAuthError;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent -= OnAuthOk;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent += OnAuthOk;
		
		PlayGameServices.authenticate();
	}

	private static void OnAuthOk(string param) {
		// Detaches only the success handler. The failure handler stays attached until the next
		// AuthenticatePlayer re-adds it once, or until OnDestroy removes it.
		GPGSEventListenerImpl.onAuthenticateSuccessEvent -= OnAuthOk;
	}
	
	private static void OnAuthError(string error) {
		// Detaches only the failure handler. The success handler remains attached.
		GPGSEventListenerImpl.onAuthenticateFailedEvent -= OnAuthError;
	}

	public static bool IsPlayerAuthenticated() {
		return PlayGameServices.isSignedIn ();
	}

	public static void SignOut() {
		PlayGameServices.signOut();
	}

	public static void ShowAchievements() {
		PlayGameServices.showAchievements();
	}

	public static void UnlockAchievement(string achievementId) {
		PlayGameServices.unlockAchievement(achievementId, true);
	}
		
}
