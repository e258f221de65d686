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

    [Header("⭐[ZALNOLIA]Animation when open panel Daily Login⭐")]
    public Sprite rewardedFrameSprite;
    public Sprite canRewardFrameSprite;
    public Sprite canNotRewardFrameSprite;

    private void OnEnable()
    {
        var day = PlayerPrefs.GetInt("days_From_Start", 1);

        // The sibling index is 0-based and the day is 1-based. With day 3, cells at indices 0 to 3
        // get the rewarded frame.
        if (gameObject.transform.GetSiblingIndex() <= PlayerPrefs.GetInt("days_From_Start", 1))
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
    /// param picks the reward kind. Text changes only in the cell whose idDay equals the stored
    /// day. Any other param, or any other cell, is left untouched.
    /// </summary>
    public void ADayShow(int param)
    {
        if (param == 1)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                // The amount scales with idDay before CoinExactly. For example, idDay 3 gives
                // CoinExactly(600).
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 200).ToString();
            }
        }
        else if (param == 2)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardHeart.text = "+" + (3).ToString();
            }
        }
        else if (param == 3)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 500).ToString();
            }
        }
        else if (param == 4)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardCoin.text = "+" + SaveData.Instance.CoinExactly(idDay * 1000).ToString();
            }
        }
        else if (param == 5)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardHeart.text = "+" + (2).ToString();
            }
        }
        else if (param == 6)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                countRewardCoin.text = SaveData.Instance.CoinExactly(idDay * 200).ToString();
            }
        }
        else if (param == 7)
        {
            if (PlayerPrefs.GetInt("days_From_Start", 1) == idDay)
            {
                // Day-7 skin rewards only reveal an object and set no count text.
                skinRewardObj.SetActive(true);
            }
        }
    }
}
