/*
 * Runs the daily login panel, a seven-day reward strip driven by the days_From_Start value in
 * PlayerPrefs, which starts at 1. Claim gives the day's reward directly, while ClaimX2 first shows
 * a rewarded ad and doubles the reward only on success. Both end in AfterClaim, which advances the
 * stored day, logs analytics and scrolls the strip. After day 7 it resets the day to 1 and hides
 * the panel.
 */
using DG.Tweening;
using Firebase.Analytics;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewards : MonoBehaviour
{
    [SerializeField]
    private DayOfReward[] listDay;
    [SerializeField]
    private Button btnClaim;
    [SerializeField]
    private Button btnClaimX2;
    [SerializeField]
    private Button btnClaimSkin;
    [SerializeField]
    private Button getFree;
    [SerializeField]
    private ScrollRect scrollRect;

    /// <summary>
    /// logged_date is taken when this component is created, so every event logs that time rather
    /// than the moment of the claim.
    /// </summary>
    private Parameter[] details = new Parameter[2]
                {
            new Parameter("Placement", "Day_Login" ),
            new Parameter("logged_date", System.DateTime.Now.ToString()),
                };
    [SerializeField]
    [Header("Animator")]
    private Animator animator;

    private void Awake()
    {
        btnClaim.onClick.AddListener(Claim);
        btnClaimX2.onClick.AddListener(ClaimX2);
        // The skin button runs the same doubled claim as the x2 button.
        btnClaimSkin.onClick.AddListener(ClaimX2);
        getFree.onClick.AddListener(Close);
    }

    private void OnEnable()
    {
        CheckDay();
    }

    private int GetDayCount()
    {
        return PlayerPrefs.GetInt("days_From_Start", 1);
    }

    IEnumerator ShowNothank()
    {
        yield return new WaitForSeconds(4);
        getFree.gameObject.SetActive(true);
    }

    private void ShowDailyReward(int day)
    {
        DailyRewardUsingEveryDay.instance.ShowDailyReward(day);
    }

    /// <summary>
    /// Writing back the value just read stores the default 1 the first time, so later reads find a
    /// saved day.
    /// </summary>
    private void CheckDay()
    {
        var day = GetDayCount();
        PlayerPrefs.SetInt("days_From_Start", day);
    }

    public void Claim()
    {
        ShowDailyReward(0);
        var day = GetDayCount();
        AnalyticManager.Instance.LogEvent("User_Use_Daily_Login", details);
        // Day 7 takes this branch and pays 1000 coins here rather than through its cell. Days 1 to
        // 6 use the matching cell, so day 3 calls listDay[2].Claim().
        if (day % 7 == 0)
        {
            if (SaveData.Instance.isPurchasedAds == 0)
            {
                SaveData.Instance.AddedCoin(1000, false, Vector3.zero);
            }
            else
            {
                SaveData.Instance.AddedCoin(1000, true, Vector3.zero);
            }

            AfterClaim();
        }
        else
        {
            listDay[day - 1].Claim();
            AfterClaim();
        }


    }

    public void ClaimX2()
    {
        var day = GetDayCount();
        if (day % 7 == 0)
        {
            // The flag is set before the ad shows and cleared again if the ad fails, so it stays
            // true only after a successful ad.
            GameManager.Instance.isClaimX2RewardAdsSkin = true;
            ManagerAds.Instance.ShowReward((success) =>
            {
                if (success)
                {
                    if (SaveData.Instance.isPurchasedAds == 0)
                    {
                        SaveData.Instance.AddedCoin(2000, false, Vector3.zero);
                    }
                    else
                    {
                        SaveData.Instance.AddedCoin(2000, true, Vector3.zero);
                    }
                    AfterClaim();
                }
                else
                {
                    GameManager.Instance.isClaimX2RewardAdsSkin = false;
                }
            });
        }
        else
        {
            GameManager.Instance.isClaimX2RewardAds = true;
            ManagerAds.Instance.ShowReward((success) =>
            {
                if (success)
                {
                    // The day's cell reads the flag and gives its reward twice.
                    GameManager.Instance.isClaimX2SuccessDaily = true;
                    DailyRewardUsingEveryDay.instance.ShowDailyReward(2);
                    listDay[day - 1].Claim();
                    AfterClaim();
                }
                else
                {
                    GameManager.Instance.isClaimX2RewardAds = false;
                }
            });
        }


    }

    /// <summary>
    /// Reads the day again and stores day + 1. On day 3 it stores 4 and, half a second later,
    /// scrolls to (4 - 1) / 6 = 0.5. On day 7 it stores 8, and the later callback resets it to 1
    /// and hides the panel.
    /// </summary>
    private void AfterClaim()
    {
        SaveData.Instance.AddPlusSkin();
        AchievementInfo.Count(TypeAchievement.DailyReward);
        var day = GetDayCount();
        PlayerPrefs.SetInt("days_From_Start", day + 1);
        AnalyticManager.Instance.LogEvent($"Get_Daily_Login_Day_{day}");
        // The No thanks button appears after four seconds unless the panel is hidden first, which
        // stops this coroutine.
        StartCoroutine(ShowNothank());
        day++;
        if (day <= 7)
        {
            DOTween.Sequence().AppendInterval(0.5f).AppendCallback(() =>
            {
                scrollRect.DOHorizontalNormalizedPos((float)(day - 1) / 6, 0.5f);
                CheckDay();

            });
        }
        else
        {
            DOTween.Sequence().AppendInterval(0.5f).AppendCallback(() =>
            {
                PlayerPrefs.SetInt("days_From_Start", 1);
                this.gameObject.SetActive(false);

            });
        }
    }

    public void Close()
    {
        DOTween.Sequence().AppendInterval(0.2f).AppendCallback(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

    public void ClosePanelAnim()
    {
        animator.SetTrigger("Close");
    }
}
