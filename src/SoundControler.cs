using System.Collections;
using DarkTonic.MasterAudio;
using UnityEngine;

/// <summary>
/// Plays the game's sounds through MasterAudio.
/// </summary>
public class SoundControler {
	static SoundControler _instance;

	MonoBehaviour owner;

	public static SoundControler Instance {
		get {
			if (_instance == null)
				_instance = new SoundControler ();
			return _instance;
		}
	}

	/// <summary>
	/// owner is the object whose coroutines play the sounds that wait.
	/// </summary>
	public void Init (MonoBehaviour owner) {
		this.owner = owner;
	}

	/// <summary>
	/// Plays first once, then second, which keeps playing until it is stopped.
	/// </summary>
	public IEnumerator PlayerTwoSoundsLooped (string first, string second, float firstVolume, float secondVolume) {
		MasterAudio.PlaySound (first, firstVolume);
		while (MasterAudio.IsSoundGroupPlaying (first))
			yield return null;
		MasterAudio.PlaySound (second, secondVolume);
	}

	/// <summary>
	/// Plays name until it is stopped.
	/// </summary>
	public void PlaySound (string name) {
		MasterAudio.PlaySound (name);
	}

	public void StopSound (string name) {
		MasterAudio.StopAllOfSound (name);
	}
}
