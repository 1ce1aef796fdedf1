/*
 * Lazily creates a single GameObject named "PersistentController" carrying this component, kept
 * across scene loads. Later reads of Instance return the cached reference.
 */
using UnityEngine;

public class PersistentController : MonoBehaviour {

	private static PersistentController _instance;

	private PersistentController() {
	}

	public static PersistentController Instance {
		get {
			if( _instance == null ) {
				_instance = new GameObject().AddComponent<PersistentController>();
				_instance.name = "PersistentController";
				_instance.DontDestroy();
			}
			return _instance;
		}
	}

	void DontDestroy() {
		DontDestroyOnLoad( transform.gameObject );
	}
}
