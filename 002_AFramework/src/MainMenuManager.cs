/*
 * Runs the main menu screen shown at launch and after each level, picking its panels from static
 * flags (isHome, isWin, collectedWinGold, isWordComplete) that keep their values across scene
 * loads. Each time the object is enabled it fills the level and reward labels, shows the result
 * panels, opens the daily reward once per calendar day, proposes the special offer after a loss
 * and starts the time pack countdown. Rewarded-ad buttons go through ManagerAds and grant coins,
 * hearts, a magnet, a level skip or doubled gold only when the callback reports success.
 * PlayerPrefs keep the daily check date and the time pack deadline between sessions.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GoogleMobileAds.Api;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : SingletonMonoBehaviour<MainMenuManager>
{
    [SerializeField]
    private GameObject completedObjects;

    [SerializeField]
    private GameObject failedObject;

    [SerializeField]
    private GameObject playButton;

    [SerializeField]
    private GameObject tapToPlayButton;

    [SerializeField]
    private GameObject confetti;
    [SerializeField] private GameObject doubleReward;
    [SerializeField] private GameObject spinButton;
    [SerializeField] private GameObject giftsButton;
    [SerializeField] private GameObject dailyRewardPopup;
    [SerializeField] private GameObject lotteryPopup;
    [SerializeField] private GameObject ratePopup;
    [SerializeField] private GameObject arenaButton;
    [SerializeField] private GameObject handParentNextTut;
    [SerializeField] private GameObject wordCompletedPopup;
    [SerializeField] private GameObject petShopButton;
    [SerializeField] private GameObject boxGroupPanel;
    [SerializeField] private GameObject specialOfferPopup;
    [SerializeField] private GameObject chestCompletedPopup;
    
    /// <summary>
    /// Blocks repeated clicks on the box group button until one frame has passed.
    /// </summary>
    private bool isBoxGroupButtonCanClick = true;
    /// <summary>
    /// Mirrors the panel's visibility, so each accepted click flips it: closed, open, closed.
    /// </summary>
    private bool isBoxGroupOpen = false;
    
    /// <summary>
    /// This class only reads isWin; it decides between the completed and failed panels when isHome
    /// is false.
    /// </summary>
    public static bool isWin;
    /// <summary>
    /// Starts true, so a fresh launch shows tap to play and no result panel; playing a level sets
    /// it false.
    /// </summary>
    public static bool isHome = true;

    public static bool isWordComplete;
    public static bool isChooseLevelSelected;

    [SerializeField]
    private TextMeshProUGUI doubleRewardText;
    [SerializeField]
    private TextMeshProUGUI timePackOfferText;
    [SerializeField]
    private TextMeshProUGUI levelText;
    [SerializeField]
    private TextMeshProUGUI magnetTimeRewardText;
    [SerializeField]
    private TextMeshProUGUI coinAdsText;
    /// <summary>
    /// Gold won in the last level; the double reward button shows only while it is above zero.
    /// </summary>
    public static int collectedWinGold;

    [SerializeField] [Header("Confetti Gold Texts")]
    private TextMeshProUGUI timeMagnetText;

    [Header("Check For Check Charges UI")]
    public bool hasSettedData;

    private const int CoinsAds = 500;
    private const int HeartAds = 1;
    private const string DailyCheckedKey = "daily_checked";
    private const string TimePackEndKey = "time_pack_end";
    private const int TimePackSeconds = 86400;

    /// <summary>
    /// The home data and result panels are set first, then the popups that may open on top of them.
    /// </summary>
    private void OnEnable()
    {
        SetHomeData();
        CheckDaily();
        CheckSpeacialOffer();
        CheckTimePackOffer();
    }

    private void OnDisable()
    {
        // Stops the countdown and the click delay; the next OnEnable restarts the countdown from
        // the saved deadline.
        StopAllCoroutines();
    }
    private void CheckSpeacialOffer()
    {
        // Back from a level that was lost, the special offer is proposed.
        if (!isHome && !isWin)
        {
            CheckShowSpecialOfferPopup();
        }
    }
    public void SetElements()
    {
        completedObjects.SetActive(!isHome && isWin);
        failedObject.SetActive(!isHome && !isWin);
        doubleReward.SetActive(!isHome && isWin && collectedWinGold > 0);
        // Shows the doubled total, e.g. 120 collected gold gives "+240".
        doubleRewardText.text = "+" + collectedWinGold * 2;
        if (!isHome && isWin)
        {
            Activeconfetti();
        }
        ActiveTapToPlay();
        // A word completed in the levels opens its reward box.
        if (isWordComplete)
        {
            wordCompletedPopup.SetActive(true);
        }
    }

    public void SetHomeData()
    {
        levelText.text = "LEVEL " + GameController.ShareInstance.playerData.level;
        coinAdsText.text = "+" + CoinsAds;
        magnetTimeRewardText.text = DatabaseManager.gameConfig.dataPowerUp.totalTime + "s";
        SetElements();
        // Flag that the labels and panels have been filled at least once.
        hasSettedData = true;
    }

    private void CheckDaily()
    {
        // The daily reward opens by itself on the first visit of each day.
        string today = System.DateTime.Now.ToString("yyyyMMdd");
        // Runs when the stored date differs from today's, including a first run with nothing
        // stored; a visit on another day at any hour opens it again.
        if (PlayerPrefs.GetString(DailyCheckedKey) != today)
        {
            PlayerPrefs.SetString(DailyCheckedKey, today);
            dailyRewardPopup.SetActive(true);
        }
    }

    private void Activeconfetti()
    {
        confetti.SetActive(true);
    }

    private void ActiveTapToPlay()
    {
        tapToPlayButton.SetActive(isHome);
        playButton.SetActive(!isHome);
    }

    public void GetCoinsAds()
    {
        ManagerAds.Instance.ShowReward(success =>
        {
            if (success)
            {
                AddingItemsAds.Instance.ShowFlying(FLyingItemType.Coin, CoinsAds);
            }
        });
    }

    public void GetHeartAds()
    {
        ManagerAds.Instance.ShowReward(success =>
        {
            if (success)
            {
                AddingItemsAds.Instance.ShowFlying(FLyingItemType.Heart, HeartAds);
            }
        });
    }

    public void GetMagnetAds()
    {
        ManagerAds.Instance.ShowReward(success =>
        {
            if (success)
            {
                SaveData.Instance.AddedMagnet(1);
                AddingItemsAds.Instance.ShowFlying(FLyingItemType.Magnet, 1);
            }
        });
    }

    public void SkipLevelAds()
    {
        ManagerAds.Instance.ShowReward(success =>
        {
            if (success)
            {
                // Marks the menu as coming back from a level, like PlayGame does.
                isHome = false;
                // Loads the next level index; the saved level is not changed here.
                SceneMgr.Instance.LoadScene(GameController.ShareInstance.playerData.level + 1);
            }
        });
    }

    public void DoubleRewardAds()
    {
        ManagerAds.Instance.ShowReward(success =>
        {
            if (success)
            {
                // The level's gold was credited already: the ad adds as much again.
                SaveData.Instance.AddedCoin(collectedWinGold, false, Vector3.zero);
                // Zeroing keeps the button hidden on the next SetElements, since it needs
                // collectedWinGold above zero.
                collectedWinGold = 0;
                doubleReward.SetActive(false);
            }
        });
    }

    private void CheckShowSpecialOfferPopup()
    {
        if (!specialOfferPopup.activeSelf)
        {
            ShowSpecialOfferPopup();
        }
    }
    
    private void ShowSpecialOfferPopup()
    {
        specialOfferPopup.SetActive(true);
    }

    private void CheckTimePackOffer()
    {
        // The time pack is offered for a day from the first visit.
        int now = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // The deadline is written only once, so later visits count down to the same moment.
        if (!PlayerPrefs.HasKey(TimePackEndKey))
        {
            PlayerPrefs.SetInt(TimePackEndKey, now + TimePackSeconds);
        }
        // Example: first visit at 1000 stores 87400; a visit at 50000 leaves 37400 seconds, shown
        // as 10:23:20.
        timeRemaining = PlayerPrefs.GetInt(TimePackEndKey) - now;
        timePackOfferText.transform.parent.gameObject.SetActive(timeRemaining > 0f);
        if (timeRemaining > 0f)
        {
            StartCoroutine(TimeCountDownPack());
        }
    }

    private float timeRemaining;

    IEnumerator TimeCountDownPack()
    {
        // Counts against unscaled time, so a changed time scale does not slow the timer; each
        // frame recomputes the rest from this end.
        float end = Time.unscaledTime + timeRemaining;
        while (timeRemaining > 0f)
        {
            SetTime();
            // Waits one frame before the next update.
            yield return 0;
            timeRemaining = end - Time.unscaledTime;
        }
        timePackOfferText.transform.parent.gameObject.SetActive(false);
    }

    void SetTime()
    {
        System.TimeSpan time = System.TimeSpan.FromSeconds(Mathf.Max(0f, timeRemaining));
        // TotalHours keeps a full day as "24:00:00", where Hours would show 00.
        timePackOfferText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    public void PlayGame(bool showInter = false)
    {
        isHome = false;
        // An interstitial ad is shown first only when the caller asks, before the current level
        // loads.
        if (showInter)
        {
            ManagerAds.Instance.ShowInterval();
        }
        SceneMgr.Instance.LoadScene(GameController.ShareInstance.playerData.level);
    }

    public void PlayStickClashMode()
    {
        SceneMgr.Instance.LoadSceneWithName(SceneName.STICK_CLASH);
    }

    public void SelectLevelButtonClick()
    {
        // Static flag set before the level select scene loads.
        isChooseLevelSelected = true;
        SceneMgr.Instance.LoadSceneWithName(SceneName.SELECT_LEVEL);
    }

    public void OpenURL(string URL)
    {
        Application.OpenURL(URL);
    }

    public void RestoreIAP()
    {
        IAPManager.Instance.RestorePurchases();
    }

    string GetSceneIndex()
    {
        return "";
    }
    
    public void BoxGroupButtonClick()
    {
        // A second click is taken only from the next frame on.
        if (!isBoxGroupButtonCanClick)
        {
            return;
        }
        isBoxGroupButtonCanClick = false;
        // The panel follows the toggled flag instead of its own active state.
        isBoxGroupOpen = !isBoxGroupOpen;
        boxGroupPanel.SetActive(isBoxGroupOpen);
        StartCoroutine(DelayBoxGroupButtonCanClick());
    }

    IEnumerator DelayBoxGroupButtonCanClick()
    {
        // One frame later clicks are taken again.
        yield return 0;
        isBoxGroupButtonCanClick = true;
    }
}
