/*
 * Fills the end-of-level screen from GameDataHolder.instance.lastResults when it wakes. It shows
 * cup icons for the best score, the aims and shots, and on a win up to three reward slots; a loss
 * hides the rewards. It ends by sending the level's id and score to analytics.
 */
using UnityEngine;

public class WinLooseInfo : MonoBehaviour 
{
	public Texture cupGold;
	public Texture cupGray;

	public TextMesh winlooseText;
	public TextMesh aimsText;
	public TextMesh inShotsText;

	public Renderer[] cups;

	public Renderer reward1;
	public Renderer reward2;
	public Renderer reward3;

	public TextMesh reward1num;
	public TextMesh reward2num;
	public TextMesh reward3num;

	public TextMesh claimContinueText;

	public GameObject rewards;
	public GameObject gained;

	private ERewardType _reward1Type;
	private ERewardType _reward2Type;
	private ERewardType _reward3Type;

	private int _reward1num;
	private int _reward2num;
	private int _reward3num;

	void Awake () 
	{
		LevelResults r = GameDataHolder.instance.lastResults;
		// bestScore is the number of gold cups: a best score of 2 shows gold, gold, gray.
		cups [0].material.mainTexture = r.bestScore > 0 ? cupGold : cupGray;
		cups [1].material.mainTexture = r.bestScore > 1 ? cupGold : cupGray;
		cups [2].material.mainTexture = r.bestScore > 2 ? cupGold : cupGray;
		aimsText.text = r.aims.ToString ();
		inShotsText.text = string.Format ("/ {0} shots", r.shots);

		if (r.won)
		{
			winlooseText.text = "You Won !";

			// Amounts are summed per reward type, so gold 5 and silver 3 of the same type fill one
			// slot with 8.
			int[] rewardAmounts = new int[(int)ERewardType.REWARD_TYPES_COUNT];
			if(r.rewardGoldNum > 0)
				rewardAmounts[(int)r.rewardGoldType] = r.rewardGoldNum;
			if(r.rewardSilverNum > 0)
				rewardAmounts[(int)r.rewardSilverType] += r.rewardSilverNum;
			if(r.rewardBronzeNum > 0)
				rewardAmounts[(int)r.rewardBronzeType] += r.rewardBronzeNum;

			if(reward1)
				reward1.transform.parent.gameObject.SetActive(false);
			if(reward2)
				reward2.transform.parent.gameObject.SetActive(false);
			if(reward3)
				reward3.transform.parent.gameObject.SetActive(false);
			int num = 0;
			int total = 0;
			// Slots fill in reward type order, one per type with a positive amount. A fourth type
			// would not be shown, though it still counts toward total.
			for(int i=0;i<rewardAmounts.Length;i++)
			{
				if(rewardAmounts[i] > 0)
				{
					total += rewardAmounts[i];
					switch(num)
					{
					case 0:
						reward1.transform.parent.gameObject.SetActive(true);
						reward1.material.mainTexture = IconsHelper.GetRewardIcon((ERewardType)i);
						reward1num.text = rewardAmounts[i].ToString ();
						break;
					case 1:
						reward2.transform.parent.gameObject.SetActive(true);
						reward2.material.mainTexture = IconsHelper.GetRewardIcon((ERewardType)i);
						reward2num.text = rewardAmounts[i].ToString ();
						break;
					case 2:
						reward3.transform.parent.gameObject.SetActive(true);
						reward3.material.mainTexture = IconsHelper.GetRewardIcon((ERewardType)i);
						reward3num.text = rewardAmounts[i].ToString ();
						break;
					}
					num++;
				}
			}
			// Any reward makes the button read Claim; with none, it reads Continue and gained is
			// shown.
			if(total > 0){
				claimContinueText.text = "Claim";
				gained.SetActive(false);
			}
			else
			{
				claimContinueText.text = "Continue";
				gained.SetActive(true);
			}

		}
		else
		{
			winlooseText.text = "You Lost !";
			rewards.SetActive(false);
			claimContinueText.text = "Continue";
		}
		AnalGooglePlug.SendLevelsEndEvent(r.levelID, r.score);


	}

}
