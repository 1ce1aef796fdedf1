using UnityEngine;

public class TextureHelper : MonoBehaviour {

	static TextureHelper _instance;

	public Texture[] ballTextures;

	public Texture[] ballIcons;

	void Start () {
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Basic uses slot 0; other types use value minus 2, so the array order must follow BallType
	/// from that offset.
	/// </summary>
	public static Texture GetBallTexture (BallType ball) {

		if (ball == BallType.Basic)
			return _instance.ballTextures[0];
		else 
			return _instance.ballTextures[(int)ball-2 ];
	}

	public static Texture GetBallIcon (BallType ball) {

		if (ball == BallType.Basic)
			return _instance.ballIcons[0];
		else 
			return _instance.ballIcons[(int)ball-2 ];
	}
}
