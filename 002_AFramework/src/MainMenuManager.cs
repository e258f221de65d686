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
    
    private bool isBoxGroupButtonCanClick = true;
    private bool isBoxGroupOpen = false;
    
    /// <summary>
    /// These statics belong to the type, not to this component, so they keep their values across
    /// scene loads and outlive any instance. isHome starts true.
    /// </summary>
    public static bool isWin;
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
    /// Static, so a value set here persists after this menu is destroyed, until something resets
    /// it.
    /// </summary>
    public static int collectedWinGold;

    [SerializeField] [Header("Confetti Gold Texts")]
    private TextMeshProUGUI timeMagnetText;

    /// <summary>
    /// Header only labels the inspector and has no effect at runtime.
    /// </summary>
    [Header("Check For Check Charges UI")]
    public bool hasSettedData;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }
    private void CheckSpeacialOffer()
    {
    }
    public void SetElements()
    {
    }

    public void SetHomeData()
    {
    }

    private void CheckDaily()
    {
    }

    private void Activeconfetti()
    {
    }

    private void ActiveTapToPlay()
    {
    }

    public void GetCoinsAds()
    {
    }

    public void GetHeartAds()
    {
    }

    public void GetMagnetAds()
    {
    }

    public void SkipLevelAds()
    {

    }

    public void DoubleRewardAds()
    {
    }

    private void CheckShowSpecialOfferPopup()
    {
    }
    
    private void ShowSpecialOfferPopup()
    {
    }

    private void CheckTimePackOffer()
    {
    }

    /// <summary>
    /// Unlike the statics, this is per instance and goes back to zero whenever the component is
    /// recreated.
    /// </summary>
    private float timeRemaining;

    /// <summary>
    /// Calling this directly only builds the enumerator. It runs only through StartCoroutine, where
    /// yielding 0 resumes on the next frame.
    /// </summary>
    IEnumerator TimeCountDownPack()
    {
        yield return 0;
    }

    void SetTime()
    {
    }

    public void PlayGame(bool showInter = false)
    {
    }

    public void PlayStickClashMode()
    {
    }

    public void SelectLevelButtonClick()
    {
    }

    public void OpenURL(string URL)
    {
    }

    public void RestoreIAP()
    {
    }

    string GetSceneIndex()
    {
        string sceneIndex = "";
        return sceneIndex;
    }
    
    public void BoxGroupButtonClick()
    {
    }

    /// <summary>
    /// Like the countdown above, this does nothing unless started with StartCoroutine; yielding 0
    /// defers the rest by one frame.
    /// </summary>
    IEnumerator DelayBoxGroupButtonCanClick()
    {
        yield return 0;
    }
}
