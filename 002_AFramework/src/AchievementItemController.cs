/*
 * Shows one achievement row. Init copies the achievement's texts and reward amounts into the
 * labels, then UpdateAchievement picks the reward icons by type and switches the row between three
 * looks: in progress, completed with the reward waiting, and collected. The row keeps the
 * AchievementInfo it was given and every later call reads it, so Init has to run first. Both
 * collect buttons pass back to AchievementsPanel.Instance whether the doubled ad reward was asked
 * for.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AchievementItemController : MonoBehaviour
{
    /// <summary>
    /// Set only by Init; UpdateAchievement, the two query methods and the click handler all read
    /// it.
    /// </summary>
    [SerializeField]
    private AchievementInfo achievementInfo;
    [SerializeField]
    private TextMeshProUGUI titleText;
    [SerializeField]
    private TextMeshProUGUI infomationText;
    [SerializeField]
    private TextMeshProUGUI rewardValueText;
    [SerializeField]
    private TextMeshProUGUI completedText;
    [SerializeField]
    private TextMeshProUGUI rewardValueButtonCollectText;
    [SerializeField]
    private TextMeshProUGUI rewardValueButtonX2RewardText;
    [SerializeField]
    private TextMeshProUGUI progressValueText;
    [SerializeField]
    private Image frameDisplayImage;
    [SerializeField]
    private Image displayIconImage;
    [SerializeField]
    private Image rewardIconImage;
    [SerializeField]
    private Image rewardIconButtonCollectImage;
    [SerializeField]
    private Image rewardIconButtonX2RewardImage;
    [SerializeField]
    private Image progressFillImage;
    [SerializeField]
    private Button collectRewardButton;
    [SerializeField]
    private Button collectX2RewardButton;
    [SerializeField]
    private GameObject showRewardObject;
    [SerializeField]
    private GameObject progressParrentObj;
    [SerializeField]
    private GameObject checkIconObj;

    /// <summary>
    /// Ratio of progress to target, e.g. 3 of 10 done gives 0.3, which is written to the progress
    /// bar's fill.
    /// </summary>
    private float fillAmount;
    private float maxWidthLineProgress;

    [Header("=== Display Icon Sprite ===")]
    public Sprite coinSprite;
    public Sprite heartSprite;
    public Sprite magnetSprite;
    public Sprite grayFrameSprite;
    public Sprite blueFrameSprite;
    private void Start()
    {
       
    }

    public void Init(AchievementInfo info)
    {
        achievementInfo = info;
        titleText.SetText(info.titleText);
        infomationText.SetText(info.infomationText);
        rewardValueText.SetText(info.rewardValue.ToString());
        // The collect button's label shows the full reward once completed and half otherwise, by
        // integer division, so a reward of 7 would read 3.
        if (achievementInfo.isCompleted)
        {
            rewardValueButtonCollectText.SetText(achievementInfo.rewardValue.ToString());
        }
        else
        {
            rewardValueButtonCollectText.SetText((achievementInfo.rewardValue / 2).ToString());
        }
       
        rewardValueButtonX2RewardText.SetText(info.x2RewardValue.ToString());
        UpdateAchievement();
    }

    public void UpdateAchievement()
    {
        // Only the three listed reward types change the icons; any other value leaves the sprites
        // as they were.
        if (achievementInfo.rewardType == AchievementRewardType.COIN)
        {
            rewardIconImage.sprite = coinSprite;
            rewardIconButtonCollectImage.sprite = coinSprite;
            rewardIconButtonX2RewardImage.sprite = coinSprite;
        }
        else if (achievementInfo.rewardType == AchievementRewardType.HEART)
        {
            rewardIconImage.sprite = heartSprite;
            rewardIconButtonCollectImage.sprite = heartSprite;
            rewardIconButtonX2RewardImage.sprite = heartSprite;
        }
        else if (achievementInfo.rewardType == AchievementRewardType.MAGNET)
        {
            rewardIconImage.sprite = magnetSprite;
            rewardIconButtonCollectImage.sprite = magnetSprite;
            rewardIconButtonX2RewardImage.sprite = magnetSprite;
        }

        if (achievementInfo.isCompleted)
        {
            completedText.gameObject.SetActive(true);
            // The count shows as complete/target in yellow on a second line, e.g. "Completed :"
            // then "10/10".
            completedText.SetText("Completed : \n" + "<color=#FFED00>" + achievementInfo.complete + "/" + achievementInfo.achievementTarget.ToString() + "</color>");
            displayIconImage.sprite = achievementInfo.achievementScriptable.iconUnlockSprite;

            // Collected: the buttons and reward display are hidden and the blue frame and check
            // mark are shown; only this branch leaves the completed text turned on.
            if (achievementInfo.IsRewardCollected())
            {
                collectRewardButton.gameObject.SetActive(false);
                collectX2RewardButton.gameObject.SetActive(false);
                frameDisplayImage.sprite = blueFrameSprite;
                showRewardObject.SetActive(false);
                checkIconObj.SetActive(true);
            }
            else
            {
                checkIconObj.SetActive(false);
                showRewardObject.SetActive(true);
                collectRewardButton.gameObject.SetActive(true);
                collectX2RewardButton.gameObject.SetActive(true);
                // Hidden here, so while a reward waits the buttons take the place of the completed
                // text.
                completedText.gameObject.SetActive(false);
                frameDisplayImage.sprite = grayFrameSprite;
                // Listeners are cleared before adding, because this method runs on every Init and
                // refresh; without this, each call would stack another handler and one click would
                // fire all of them.
                collectRewardButton.onClick.RemoveAllListeners();
                collectX2RewardButton.onClick.RemoveAllListeners();
                collectRewardButton.onClick.AddListener(() => CollectRewardButtonClick(false));
                collectX2RewardButton.onClick.AddListener(() => CollectRewardButtonClick(true));
                progressParrentObj.SetActive(false);
            }
        }
        else
        {
            completedText.gameObject.SetActive(false);
            displayIconImage.sprite = achievementInfo.achievementScriptable.iconLockedSprite;
            // Still in progress: the locked icon is shown and the progress fill and counter are
            // refreshed.
            CheckAchievementComplete();
        }

    }
  
    public bool IsRewardCollected()
    {
        return achievementInfo.IsRewardCollected();
    }

    public bool IsRewardCompleted()
    {
        return achievementInfo.isCompleted;
    }

    private void CheckAchievementComplete()
    {
        // Calls GetAchievementComplete on the info before reading complete, then sets the fill and
        // the counter text, e.g. "3/10", from complete and achievementTarget.
        achievementInfo.GetAchievementComplete();
        fillAmount = (float)achievementInfo.complete / (float)achievementInfo.achievementTarget;
        progressFillImage.fillAmount = fillAmount;
        progressValueText.SetText(achievementInfo.complete + "/" + achievementInfo.achievementTarget);

    }

    private void CollectRewardButtonClick(bool isAds)
    {
        // isAds is true for the doubled button. It is stored on the info because
        // PushAchievementCollection takes only the info and reads ishaveAds to choose between the
        // ad and the plain reward.
        achievementInfo.ishaveAds = isAds;
        AchievementsPanel.Instance.PushAchievementCollection(achievementInfo);
        // The panel saves the collection; a row still not collected (the ad did not pay) is
        // refreshed here.
        if (!achievementInfo.IsRewardCollected())
        {
            UpdateAchievement();
        }
    }
}
