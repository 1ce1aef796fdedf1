/*
 * Rate prompt prefab loaded from Resources. Awake tells RatingManager it has been shown this
 * session. A good rating stores the rating, opens the store page and closes the prompt. A bad
 * rating stops future prompts and swaps to the thanks group. OK and Later only close it.
 */
using UnityEngine;

	public class RatingPopup : MonoBehaviour {
		private const string prefabPath = "prefabs/RatePopup";

		public TextMesh rateLabel;
		public TextMesh thanksLabel;
		public GameObject rateGroup;
		public GameObject thanksGroup;

	 public static void Create ()
	 {
		Instantiate (Resources.Load (prefabPath));
	}

		void Awake() {
			Init();
		}

		public void Init() {
			RatingManager.HasShown();
		}

		public void GoodRateAction() {
			RatingManager.Rate();
			Destroy( gameObject );
		}

		public void BadRateAction() {
			RatingManager.DontEverRate();
			rateGroup.SetActive( false );
			thanksGroup.SetActive( true );
		}

		public void OKAction() {
			Destroy( gameObject );
		}

		public void LaterAction() {
			Destroy( gameObject );
		}
	}
