/*
 * Static lookup of reward icons by the ERewardType's integer value, so rewardIcons order must
 * match the enum.
 */
using UnityEngine;

public class IconsHelper : MonoBehaviour {

	static IconsHelper _instance;

	public Texture[] rewardIcons;

	void Start () {
		_instance = this;
	}

	public static Texture GetRewardIcon (ERewardType t) {
		return _instance.rewardIcons[(int)t];
	}
}
