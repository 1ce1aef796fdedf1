/*
 * Keeps a static list of UI parts that show player totals. Each PlayerInfoController joins it on
 * Awake, leaves on OnDestroy, and copies premium points, water bottles and global score into its
 * text meshes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInfoController : MonoBehaviour, IUIUpdatable {
	public TextMesh vipCountText;
	public TextMesh waterCountText;
	public TextMesh cupCountText;
	static List<IUIUpdatable> updatables;

	public static void RegisterUpdatable (IUIUpdatable updatable) {
		if (updatables == null)
			updatables = new List<IUIUpdatable> ();
		updatables.Add (updatable);
	}
	
	public static void UnregisterUpdatable (IUIUpdatable updatable) {
		if (updatables != null) {
			updatables.Remove (updatable);
		}
	}
	
	void Awake () {
		RegisterUpdatable (this);
		UpdateUI ();
	}
	
	void OnDestroy () {
		UnregisterUpdatable (this);
	}
	
	/// <summary>
	/// Reads PlayerDataHolder.instance, so that must be set before any controller wakes; unassigned
	/// text meshes are skipped.
	/// </summary>
	public void UpdateUI () {
		if (vipCountText != null)
			vipCountText.text = PlayerDataHolder.instance.premiumPoints.ToString ();
		if (waterCountText != null)
			waterCountText.text = PlayerDataHolder.instance.waterBottles.ToString ();
		if (cupCountText != null)
			cupCountText.text = PlayerDataHolder.instance.globalScore.ToString ();
	}
	
	/// <summary>
	/// Refreshes every registered updatable, and does nothing before the first registration.
	/// </summary>
	public static void UpdateAll () {
		if (updatables == null) return;
		for (int i = 0; i < updatables.Count; i++) {
			updatables[i].UpdateUI ();
		}
	}
}
