using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

/// <summary>
/// One calendar cell. Its frame and texts follow the shared "days_From_Start" counter.
/// </summary>
public class DayOfReward : MonoBehaviour
{
    public int idDay;

    [SerializeField]
    private TextMeshProUGUI dayName;
    [SerializeField]
    private TextMeshProUGUI countReward;
    [SerializeField]
    private Image frameReward;

    [SerializeField]
    private TextMeshProUGUI countRewardCoin;
    [SerializeField]
    private TextMeshProUGUI countRewardHeart;
    [SerializeField]
    private GameObject coinRewardObj;
    [SerializeField]
    private GameObject heartRewardObj;
    [SerializeField]
    private GameObject skinRewardObj;
    [SerializeField]
    private GameObject anotherRewardObj;

    /// <summary>
    /// The kind of reward this cell gives, as ADayShow numbers it (1 to 7).
    /// </summary>
    [SerializeField]
    private int typeReward;

    [Header("⭐[ZALNOLIA]Animation when open panel Daily Login⭐")]
    public Sprite rewardedFrameSprite;
    public Sprite canRewardFrameSprite;
    public Sprite canNotRewardFrameSprite;

    private void OnEnable()
    {
        var day = PlayerPrefs.GetInt("days_From_Start", 1);

        ADayShow(typeReward);
        // The sibling index is 0-based and the day is 1-based: with day 3, cells at indices 0 and 1
        // (days 1 and 2) are the claimed ones.
        if (gameObject.transform.GetSiblingIndex() < PlayerPrefs.GetInt("days_From_Start", 1) - 1)
        {
            frameReward.sprite = rewardedFrameSprite; //to  put a icon check
        }
        else
        {
            // When the current day is a multiple of 7, every remaining cell gets this frame.
            if (day % 7 == 0)
            {
                frameReward.sprite = canNotRewardFrameSprite; //to put a sprite background claim day 7
            }
            else
            {
                frameReward.sprite = canRewardFrameSprite; // khi chưa nhận
            }
        }
    }

    /// <summary>
    /// Gives this cell's reward, twice when the claim was doubled by a rewarded ad; the amounts are
    /// those ADayShow shows for the same kind.
    /// </summary>
    public void Claim()
    {
        int times = GameManager.Instance.isClaimX2SuccessDaily ? 2 : 1;
        GameManager.Instance.isClaimX2SuccessDaily = false;
        bool isDouble = SaveData.Instance.isPurchasedAds != 0;
        if (typeReward == 1 || typeReward == 6)
        {
            SaveData.Instance.AddedCoin(idDay * 200 * times, isDouble, transform.position);
        }
        else if (typeReward == 2)
        {
            SaveData.Instance.AddedHeart(3 * times);
        }
        else if (typeReward == 3)
        {
            SaveData.Instance.AddedCoin(idDay * 500 * times, isDouble, transform.position);
        }
        else if (typeReward == 4)
        {
            SaveData.Instance.AddedCoin(idDay * 1000 * times, isDouble, transform.position);
        }
        else if (typeReward == 5)
        {
            SaveData.Instance.AddedHeart(2 * times);
        }
        else if (typeReward == 7)
        {
            SaveData.Instance.AddPlusSkin();
        }
    }

    /// <summary>
    /// rewardType picks the reward kind. Text changes only in the cell whose idDay equals the stored
    /// day. Any other rewardType, or any other cell, is left untouched.
    /// </summary>
    public void ADayShow(int rewardType)
    {
        if (rewardType == 1)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                // The amount scales with idDay before CoinExactly. For example, idDay 3 gives
                // CoinExactly(600).
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 200).ToString();
            }
        }
        else if (rewardType == 2)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardHeart.text = "+" + (3).ToString();
            }
        }
        else if (rewardType == 3)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 500).ToString();
            }
        }
        else if (rewardType == 4)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 1000).ToString();
            }
        }
        else if (rewardType == 5)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardHeart.text = "+" + (2).ToString();
            }
        }
        else if (rewardType == 6)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 200).ToString();
            }
        }
        else if (rewardType == 7)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                // Day-7 skin rewards only reveal an object and set no count text.
                skinRewardObj.SetActive(true);
            }
        }
    }
}
