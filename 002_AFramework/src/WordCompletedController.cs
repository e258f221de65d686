/*
 * Runs the word-completed reward box: on enable it picks one reward item from listItemConfigs by
 * weighted rate, keeps the box skeleton returning to idle after each animation, and chooses the
 * starting buttons from a PlayerPrefs flag. Opening the box either grants the reward or, on a 0.5
 * draw the first time, shakes the box and offers the open-with-ad and get-with-ad buttons.
 * countShow records that offer so the next open always grants. GetReward credits the chosen item
 * times a multiplier, advances the current level's slot, updates progress, requests an
 * interstitial and hides the panel after 1.25 seconds. rewardConfig, countShow and the four
 * buttons are the state shared across these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using Spine.Unity;

using TMPro;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class WordCompletedController : MonoBehaviour
{
    /// <summary>
    /// Each entry's rate is its weight in RandomItemReward, and the drawn index selects the entry.
    /// </summary>
    public List<ItemRewardConfig> listItemConfigs;
    [SerializeField] private TextMeshProUGUI   wordDisplayText;
    [SerializeField] private TextMeshProUGUI   adsRewardValueText;
    [SerializeField] private Image             adsRewardItemImage;
    public                   Sprite            iconHeart;
    public                   Sprite            iconCoin;
    public                   Sprite[]          listSkillSprite;

    /// <summary>
    /// Filled in Init with the CharacterId of every skill config that SaveLoadController reports in
    /// use for the skill key.
    /// </summary>
    private List<int> listIdSkillAvailable;

    private int                 valueReward;
    /// <summary>
    /// Counts the ad offers shown since the panel was enabled. OnEnable resets it to 0.
    /// </summary>
    private int                 countShow;
    [SerializeField] [Header("reward panel")] private GameObject        rewardCoin;
    [SerializeField]                          private TextMeshProUGUI   rewardCoinValueText;
    [SerializeField]                          private GameObject        rewardMagnet;
    [SerializeField]                          private TextMeshProUGUI   rewardMagnetValueText;
    [SerializeField]                          private GameObject        rewardHeart;
    [SerializeField]                          private TextMeshProUGUI   rewardHeartValueText;
    [SerializeField]                          private GameObject        rewardSkill;
    [SerializeField]                          private GameObject        rewardSkin;
    [SerializeField] [Header("Box panel")] private Button openButton;
    [SerializeField]                          private Button            openWithAdsButton;
    [SerializeField]                          private Button            getWithAdsButton;
    [SerializeField]                          private Button            noThanksButton;
    [SerializeField] [Header("Box References")] private SkeletonGraphic    boxSkeleton;
    [SerializeField] [Header("Animation")]    private Animator          animator;
    /// <summary>
    /// Drawn once per enable in Init, so every button path grants the same item.
    /// </summary>
    private ItemRewardConfig rewardConfig;

    public void ClosePanelAnim()
    {
        this.animator.SetBool("Close",true);
    }
    private void Start()
    {
    }

    private void OnEnable()
    {
        this.countShow = 0;
        this.Init();
    }

    private void Init()
    {
        this.CheckListIDSkillAvailable();
        this.rewardConfig = this.RandomItemReward();
        // After any box animation completes, track 0 returns to a non-looping idle. The handler is
        // added once, however often the panel is enabled.
        this.boxSkeleton.AnimationState.Complete -= this.BoxIdle;
        this.boxSkeleton.AnimationState.Complete += this.BoxIdle;
        this.noThanksButton.gameObject.SetActive(false);
        try
        {
            // When the flag is 1, the panel skips the first screen and opens at once, marks
            // IsNextWordMap false and clears the flag, so the next enable takes the normal path.
            if (PlayerPrefs.HasKey("AddsRewardItemCountGame") && PlayerPrefs.GetInt("AddsRewardItemCountGame") == 1)
            {
                this.CheckButtonAfterRewardNormal();
                LevelController.IsNextWordMap = false;
                PlayerPrefs.SetInt("AddsRewardItemCountGame", 0);
            }
            else
            {
                LevelController.IsNextWordMap = true;
                // The normal path shows only the plain open button, and No Thanks appears after a
                // delay.
                this.openButton.gameObject.SetActive(true);
                this.openWithAdsButton.gameObject.SetActive(false);
                this.noThanksButton.gameObject.SetActive(false);
                this.getWithAdsButton.gameObject.SetActive(false);
                StartCoroutine(this.DelayShowNoThanks());
            }
        }
        catch (Exception e)
        {
            // Logs the failure with its stack trace, then rethrows so the exception still
            // propagates.
            Debug.LogError("Start: " + e.Message + e.StackTrace);
            throw;
        }
    }

    private void BoxIdle(Spine.TrackEntry trackEntry)
    {
        // Idle is set non-looping on track 0, replacing whatever animation just finished.
        this.boxSkeleton.AnimationState.SetAnimation(0, "idle", false);
    }

    private void CheckListIDSkillAvailable()
    {
        var charactersSkillAvailableConfigs = InfinityConfigController.Instance.CharactersSkillConfigs.FindAll(
                                                                                                                i => SaveLoadController.Instance.IsUse(SaveKey.SKILL.KEY_SKILL, i.CharacterId, 1)
                                                                               );
        this.listIdSkillAvailable = charactersSkillAvailableConfigs.ConvertAll(i => i.CharacterId);
    }

    public void OpenButtonClick()
    {
        this.CheckButtonAfterRewardNormal();
    }
    public void OpenWithAdsButtonClick() 
    {
		// The box opens only after the rewarded ad is watched.
		ManagerAds.Instance.GetReward(() =>
		{
			this.CheckButtonAfterRewardNormal();
		});
    }
	public void GetWithAdsButtonClick()
	{
		// The close animation starts before the ad. The doubled reward is granted only in the ad's
		// reward callback.
		this.SetBoxAnimation("Close", false);
		ManagerAds.Instance.GetReward(() =>
		{
            this.GetReward(2);
		});
	}
	public void NoThanksButtonClick()
    {
        // Runs before GetReward, so it cancels a pending DelayShowNoThanks but not the hide
        // coroutine that GetReward then starts.
        this.StopAllCoroutines();
        this.SetBoxAnimation("Close", false);
        this.GetReward();
    }

    private IEnumerator DelayShowNoThanks()
    {
        yield return new WaitForSeconds(5.0f);
        this.noThanksButton.gameObject.SetActive(true);
    }

    private void CheckButtonAfterRewardNormal()
    {
        // Once the ad offer has been shown, opening again always grants the reward without a
        // second draw.
        if (this.countShow >= 1)
        {
            this.GetReward();
        }
        else
        {
            // Index 0 of the two equal weights leads to the ad offer, which happens on about half
            // of first opens.
            if (this.RandomRateReward() == 0)
            {
                this.countShow++;
                this.openButton.gameObject.SetActive(false);
                this.openWithAdsButton.gameObject.SetActive(true);
                this.noThanksButton.gameObject.SetActive(false);
                this.getWithAdsButton.gameObject.SetActive(true);
                this.SetBoxAnimation("addition_shake", false);
                StartCoroutine(this.DelayShowNoThanks());
            }
            else
            {
                this.GetReward();
            }
        }
    }

    private int RandomRateReward()
    {
        RandomRate randomRate = new RandomRate();
        return randomRate.RandomItem(0.5f, 0.5f);
    }

    /// <summary>
    /// The box's reward: one of listItemConfigs, each with the chance of its rate.
    /// </summary>
    private ItemRewardConfig RandomItemReward()
    {
        RandomRate randomRate = new RandomRate();
        // Rates [0.6, 0.3, 0.1] yield index 0 with chance 0.6, index 1 with 0.3 and index 2 with
        // 0.1.
        var result = randomRate.RandomItem(this.listItemConfigs.ConvertAll(i => i.rate).ToArray());

        return this.listItemConfigs[result];
    }

    /// <summary>
    /// rewardConfig must be assigned before this runs. An item other than coin, magnet or
    /// energy (heart) grants nothing, but the slot still advances and the interstitial still shows.
    /// The reward is worth multiple times its value (twice after the x2 ad).
    /// </summary>
    private void GetReward(int multiple = 1)
    {
        // All four buttons are hidden so the reward cannot be claimed again during the hide delay.
        this.openButton.gameObject.SetActive(false);
        this.openWithAdsButton.gameObject.SetActive(false);
        this.noThanksButton.gameObject.SetActive(false);
        this.getWithAdsButton.gameObject.SetActive(false);
        // The panel of the item granted shows its value.
        this.rewardCoin.SetActive(rewardConfig.typeItem == TypeItem.COIN);
        this.rewardMagnet.SetActive(rewardConfig.typeItem == TypeItem.MAGNET);
        this.rewardHeart.SetActive(rewardConfig.typeItem == TypeItem.HEART);
        switch (rewardConfig.typeItem)
        {
		    case TypeItem.COIN:
            {
                // A rolled value of 50 with multiple 2 credits 100 coins and shows "100".
                this.valueReward = rewardConfig.RandomValueItem() * multiple;
                ResourceController.Coin.CollectCoin(this.valueReward);
				this.rewardCoinValueText.text = valueReward.ToString();
                break;
            }
			case TypeItem.MAGNET:
			{
				this.valueReward = rewardConfig.RandomValueItem() * multiple;
				SaveData.Instance.AddedMagnet(valueReward);
				this.rewardMagnetValueText.text =  "+" + valueReward.ToString();
				break;
			}
			case TypeItem.HEART:
			{
				this.valueReward = rewardConfig.RandomValueItem() * multiple;
				SaveData.Instance.AddedHeart(valueReward);
                this.rewardHeartValueText.text = "+" + valueReward.ToString();
				break;
			}
        }

		// The slot advances on every grant, whichever item was chosen.
		LevelController.CurrentLevelMaterialize.Slot++;
        GUIManager.Instance.UpdateProgress(LevelController.CurrentMap,true,SaveKey.QUITGAME.PROGRESS_SLOT);
        ManagerAds.Instance.ShowInterval();

        // The delay keeps the reward panel visible briefly before the whole panel is deactivated.
        this.StartCoroutine(this.DelayHideAfterGetReward(1.25f));
    }

    /// <summary>
    /// The word's reward is taken: the panel hides and the home shows it no more.
    /// </summary>
    private IEnumerator DelayHideAfterGetReward(float time)
    {
        yield return new WaitForSeconds(time);
        // Cleared only once the delay ends, right before deactivation.
        MainMenuManager.isWordComplete = false;
        this.gameObject.SetActive(false);
    }

    public void SetBoxAnimation(string name, bool loop, 
                                     float time = 1,
                                     System.Action callBack = null)
    {
        // callBack may be null. It runs when this call's animation completes.
        this.boxSkeleton.AnimationState.SetAnimation(0, name, loop).Complete += trackEntry =>
        {
            if(callBack != null)
                callBack();
        };
    }
}
