/*
 * Runs the in-level HUD of a Unity game: pause and resume, replay, home and next-level loading,
 * revive and level skip paid with coins or rewarded ads, the music, sound and vibration toggles,
 * and the star and gem displays. Pickups call SetPosKey, SetPosHeart or SetPosMagnet, which take a
 * pooled icon from GetFakeObj and tween it with DOTween to its HUD slot before running follow-up
 * work. A magnet pickup starts a countdown coroutine on the timer held by GameManager. The static
 * useMagnet flag outlives a scene load, so Start can resume a magnet that was still counting.
 * Every scene change first sets Time.timeScale back to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GamePlayCanvasController : SingletonMonoBehaviour<GamePlayCanvasController>
{
    [SerializeField] private Text textlv;
    [SerializeField] private RectTransform gamePanel;
    [SerializeField] [Header("BUTTON")]private Button pauseButton, skipButton, homeButton, replayButton, aboutUsButton, closeAboutUsButton;
    [SerializeField] private Button skipLevelCoinButton, reviveAdsButton, noReviveButton;
    [SerializeField] [Header("OBJECT")]private GameObject controlUIGameplayObject, revivePanelObject, aboutUsPanelObject, levelInfoObj;
    [SerializeField] private GameObject pausePanelObject;
    /// <summary>
    /// Coin prices checked against the balance before a revive or skip is bought; freeGoldCoin is
    /// the amount a rewarded ad grants.
    /// </summary>
    [SerializeField] [Header("PRICE")] private int reviveCoin = 100;
    [SerializeField] private int skipLevelCoin = 200;
    [SerializeField] private int freeGoldCoin = 100;
    [SerializeField] private float flyIconTime = 0.5f;
    [Header("Pos Key")] public RectTransform keyFireRect;
    public RectTransform keyFakeBlack;
    [Header("Pos Heart")] [SerializeField] private RectTransform heartRect;
    [Header("Pos Magnet")] [SerializeField] private RectTransform magnetRect;
    [SerializeField] [Header("MUSIC FX")]private Button musicButton;
    [SerializeField] private GameObject musicCheck;
    [SerializeField] private Button soundFXButton;
    [SerializeField] private GameObject soundFXCheck;
    [SerializeField] private Button vibrateButton;
    [SerializeField] private GameObject vibrateCheck;
    [Header("Use Magnet")] [SerializeField] private TextMeshProUGUI timeMagnet;
    /// <summary>
    /// Pool of icons made at runtime, reused by name once hidden.
    /// </summary>
    [Header("Fake Obj")] private List<GameObject> listObjFake;
    /// <summary>
    /// Static, so it survives scene reloads: 1 while a magnet runs, 0 after its countdown ends;
    /// ResetControl shows the time label only when it is above 0.
    /// </summary>
    public static float useMagnet;
    private bool justActive;
    /// <summary>
    /// Handle of the running countdown, kept so a new magnet can stop the old one before starting
    /// again.
    /// </summary>
    private Coroutine magnetCoroutine;
    [SerializeField] private Controlinking controlinkings;
    [SerializeField] [Header("--AttackButton--")]private GameObject attackButton;
    [Header("CollectionStar")]
    [SerializeField] GameObject starCollectionObject;
    [SerializeField] Image starCollectionGroundImage;
    [Header("Gems")]
    [SerializeField] GemsUI gemsUI;


    public override void Awake()
    {
        // The base singleton setup runs first; the pool is then created before any pickup can
        // request an icon.
        base.Awake();
        listObjFake = new List<GameObject>();
    }

    private void Start()
    {
        // Brings the three check marks in line with the stored settings when the level loads.
        SetupMusic();
        SetupSoundFX();
        SetupVibrate();
        SetLevelText();
        StartCoroutine(CheckFireMagnet());
    }
    
    public void CheckButton()
    {
        // Once the level is won or lost the pause button is hidden; in any other state it is left
        // unchanged.
        if (GameManager.Instance.gameState == GameState.Win || GameManager.Instance.gameState == GameState.Fail)
        {
            pauseButton.gameObject.SetActive(false);
            return;
        }
    }

    #region PosHeart/Magnet

    private void ActiveMagnet(bool isNew)
    {
        ResetControl();
        // Stopping the previous coroutine keeps only one countdown draining the shared timer.
        if (magnetCoroutine != null)
        {
            StopCoroutine(magnetCoroutine);
        }
        // A new pickup refills the timer to the configured total; false keeps the remaining time,
        // which is how a carried-over magnet resumes.
        if (isNew)
        {
            GameManager.Instance.timeCountMagnet = DatabaseManager.gameConfig.dataPowerUp.totalTime;
        }

        magnetCoroutine = StartCoroutine(CountDownMagnet());
    }
    
    private void ActiveKey(bool active)
    {
        // The fire key and its black placeholder always show opposite states.
        keyFireRect.gameObject.SetActive(active);
        keyFakeBlack.gameObject.SetActive(!active);
    }

    /// <summary>
    /// A magnet still in use when the level starts keeps counting from its remaining time.
    /// </summary>
    private IEnumerator CheckFireMagnet()
    {
        // Waits one frame before reading useMagnet.
        yield return null;
        if (useMagnet > 0)
        {
            ActiveMagnet(false);
        }
    }
    
    private IEnumerator CountDownMagnet()
    {
        while (GameManager.Instance.timeCountMagnet >= 0)
        {
            // The cast binds before the division, so 12.7 seconds becomes 12 and shows as "00:12";
            // only two digits are shown.
            timeMagnet.text =
                $"00:{(int) GameManager.Instance.timeCountMagnet / 10}{(int) GameManager.Instance.timeCountMagnet % 10}";
            // While a fish is active and timeActiveFishGoal is above 1, each 0.1 s tick removes
            // 0.4 s, so the magnet drains four times faster.
            if (GameManager.Instance.isHaveFish && GameManager.Instance.timeActiveFishGoal > 1)
            {
                GameManager.Instance.timeCountMagnet -= 0.4f;
            }
            else
            {
                GameManager.Instance.timeCountMagnet -= 0.1f;
            }

            if (GameManager.Instance.timeCountMagnet < 0)
            {
                // When time runs out the magnet is marked unused, the stop event is sent, the
                // label is hidden and the timer is refilled for the next pickup.
                useMagnet = 0;
                EventDispatcherSolo.current.DispatcherEvent(EventName.DE_ACTIVE_OR_STOP_SPECIALaWEAPON,
                    new GameEvent.ActiveOrStopSpecialWeapon(null, false));
                ResetControl();

                GameManager.Instance.timeCountMagnet = DatabaseManager.gameConfig.dataPowerUp.totalTime;
                yield break;
            }

            // Ticks only in the Play state, so pausing freezes the countdown.
            yield return new WaitUntil(() => GameManager.Instance.gameState == GameState.Play);
            yield return new WaitForSeconds(0.1f);
        }

    }

    private void DisplayTime(float timeToDisplay)
    {
        if (timeToDisplay <= 0)
            return;
        var minutes = Mathf.FloorToInt(timeToDisplay / 60);
        var seconds = Mathf.FloorToInt(timeToDisplay - (minutes * 60));
        timeMagnet.text =string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    #endregion
    
    private void SetBackGroundImage()
    {
    }

    /// <summary>
    /// The magnet's time label shows only while a magnet is in use.
    /// </summary>
    public void ResetControl()
    {
        timeMagnet.gameObject.SetActive(useMagnet > 0);
    }
    
    public void SetLevelText()
    {
        //set text
        textlv.text = DatabaseManager.worldConfig.worlds[DataManager.Context.CurrentWorldPlayer].NameText;
        // The label is the world's NameText followed by a space and the current level number, for
        // example NameText + " 5".
        if (DataManager.Context.CurrentLevelPlayer - 1 <
            DatabaseManager.worldConfig.worlds[DataManager.Context.CurrentWorldPlayer].Levels.Count)
        {
            textlv.text +=
                " " + (DataManager.Context.CurrentLevelPlayer);
        }
        else
        {
            textlv.text +=
                " " + (DataManager.Context.CurrentLevelPlayer);
        }

    }
    
    public void YesRateBtnClick()
    {
        AnalyticManager.Instance.LogRate();
    }
    
    public void LaterRateBtnClick()
    {
    }
    
    public void ReviveWithCoinBtnClick()
    {
        // With too few coins nothing happens and the revive panel stays open; a negative
        // CollectCoin spends the price.
        if (ResourceController.Coin.GetCoin() < reviveCoin)
        {
            return;
        }
        ResourceController.Coin.CollectCoin(-reviveCoin);
        Revive();
    }

    private void Revive()
    {
        revivePanelObject.SetActive(false);
        GameManager.Instance.Revive();
    }

    #region Skip Level/Revive Ads
    
    public void ReviveWithAdsBtnClick()
    {
        // Revive runs only through the ad's reward callback.
        ManagerAds.Instance.GetReward(Revive);
    }

    public void OnPressGoldFreeBtnClick()
    {
        ManagerAds.Instance.GetReward(() => ResourceController.Coin.CollectCoin(freeGoldCoin));
    }

    public void NoReviveBtnClick()
    {
        revivePanelObject.SetActive(false);
        // Closes the panel and hands the loss to GameManager instead of reviving.
        GameManager.Instance.die();
    }
    
    #endregion
    
    #region Pause/Replay/AboutUs/DoubleReward/Home/

    public void PauseBtnClick()
    {
        // Setting Pause also holds the magnet countdown at its WaitUntil.
        GameManager.Instance.gameState = GameState.Pause;
        GameController.instance.PauseGame();
        pausePanelObject.SetActive(true);
    }

    public void ResumeBtnClick()
    {
        // The Play state is restored only after the game resumes, which lets the magnet countdown
        // tick again.
        pausePanelObject.SetActive(false);
        GameController.instance.ResumeGame();
        GameManager.Instance.gameState = GameState.Play;
    }
    
    public void ReplayBtnClick()
    {
        // Time.timeScale is global and survives scene loads, so it is reset before the same scene
        // is reloaded.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void AboutUsBtnClick()
    {
        aboutUsPanelObject.SetActive(true);
        // Level info is hidden while the about panel is open and shown again when it closes.
        ActiveLevelInfo(false);
    }
    
    public void CloseAboutUsPanel()
    {
        aboutUsPanelObject.SetActive(false);
        ActiveLevelInfo(true);
    }

    /// <summary>
    /// A rewarded ad pays the level's collected coins once more.
    /// </summary>
    public void DoubleRewardBtnClick()
    {
        ManagerAds.Instance.GetReward(() => ResourceController.Coin.CollectCoin(GameManager.Instance.coinCollectOfLevel));
    }

    public void HomeBtnClick()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneName.MAIN_MENU);
    }

    #endregion
    
    
    #region Skip Level

    public void SkipLevelCoinBtnClick()
    {
        // Same rule as the coin revive: too few coins does nothing, otherwise the price is spent
        // and the next scene loads.
        if (ResourceController.Coin.GetCoin() < skipLevelCoin)
        {
            return;
        }
        ResourceController.Coin.CollectCoin(-skipLevelCoin);
        NextBtnClick();
    }

    public void SkipLevelAdsBtnClick()
    {
        ManagerAds.Instance.GetReward(NextBtnClick);
    }

    /// <summary>
    /// Loads the next level, the scene after this one in the build.
    /// </summary>
    public void NextBtnClick()
    {
        Time.timeScale = 1f;
        // Relies on build order: scene 4 loads scene 5.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    #endregion

    #region Revive

    public void ShowRevivePanel()
    {
        revivePanelObject.SetActive(true);
    }

    #endregion

    #region Set Local Things

    public void SetActiveControlUIGameplay(bool value)
    {
        controlUIGameplayObject.SetActive(value);
    }

    /// <summary>
    /// A key icon flies from startPos to target; a key for the HUD then shows in its slot, a key
    /// for the cage does not.
    /// </summary>
    public void SetPosKey(bool isFire, Vector2 startPos, Vector2 target, Action call = null, bool isCageKey = false)
    {
        // Fire keys and ice keys use separate pooled icons, chosen by name.
        FlyIcon(GetFakeObj(isFire ? "KeyFire" : "KeyIce"), startPos, target, () =>
        {
            if (!isCageKey)
            {
                ActiveKey(true);
            }
            call?.Invoke();
        });
    }

    /// <summary>
    /// Takes a hidden icon of this name from listObjFake, or makes one on the game panel.
    /// </summary>
    private GameObject GetFakeObj(string name)
    {
        foreach (GameObject fake in listObjFake)
        {
            // Only a hidden icon with the same name is reused; visible ones are still flying.
            if (!fake.activeSelf && fake.name == name)
            {
                fake.SetActive(true);
                return fake;
            }
        }
        // A new icon is an empty GameObject parented to gamePanel and added to the pool for later
        // reuse.
        GameObject newFake = new GameObject(name);
        newFake.transform.SetParent(gamePanel);
        listObjFake.Add(newFake);
        return newFake;
    }

    private void FlyIcon(GameObject icon, Vector2 startPos, Vector2 target, Action onArrived)
    {
        icon.transform.position = startPos;
        // Moves the world position to target over flyIconTime; on arrival the icon is hidden,
        // which returns it to the pool, and then the callback runs.
        icon.transform.DOMove(target, flyIconTime).OnComplete(() =>
        {
            icon.SetActive(false);
            onArrived?.Invoke();
        });
    }

    public void SetPosHeart(Vector2 startPos)
    {
        FlyIcon(GetFakeObj("Heart"), startPos, heartRect.position, null);
    }

    /// <summary>
    /// The magnet icon flies to its slot, then the magnet is in use and its countdown starts.
    /// </summary>
    public void SetPosMagnet(Vector2 startPos)
    {
        FlyIcon(GetFakeObj("Magnet"), startPos, magnetRect.position, () =>
        {
            // The flag is set before ActiveMagnet, so ResetControl inside it shows the time label.
            useMagnet = 1;
            ActiveMagnet(true);
        });
    }
    
    public void SetHeartRevive()
    {
        
    }

    public void SetHeartReviveByPet(GameObject _pet)
    {
    }

    public void SetPosPet3Revive(GameObject _pet)
    {

    }

    public void ActiveLevelInfo(bool active)
    {
        levelInfoObj.SetActive(active);
    }

    public void MusicButtonClick()
    {
        // Each toggle flips the stored state, then redraws its check mark from that stored value.
        GameController.instance.SetMusicState(!GameController.instance.GetMusicState());
        SetupMusic();
    }
    
    private void SetupMusic()
    {
        musicCheck.SetActive(GameController.instance.GetMusicState());
    }

    public void SoundFXButtonClick()
    {
        GameController.instance.SetSoundState(!GameController.instance.GetSoundState());
        SetupSoundFX();
    }

    private void SetupSoundFX()
    {
        soundFXCheck.SetActive(GameController.instance.GetSoundState());
    }

    public void VibrateButtonClick()
    {
        GameController.instance.SetVibrateState(!GameController.instance.GetVibrateState());
        SetupVibrate();
    }

    private void SetupVibrate()
    {
        vibrateCheck.SetActive(GameController.instance.GetVibrateState());
    }

    public void CheckShowStarCollection(int totalAmount)
    {
        // A level with no stars hides the bar, so FillStarCollection is not shown with a zero
        // total.
        starCollectionObject.SetActive(totalAmount > 0);
    }

    public void FillStarCollection(int totalAmount, int currentAmount)
    {
        // Float division gives the fraction filled: 3 of 6 stars gives 0.5.
        starCollectionGroundImage.fillAmount = (float)currentAmount / totalAmount;
    }

    /// <summary>
    /// The stars the star bar has reached: one for each third of it filled.
    /// </summary>
    public int StarCount => (int)(starCollectionGroundImage.fillAmount * 3);

    /// <summary>
    /// The gem counter's transform, handed to callers as a position target.
    /// </summary>
    public Transform GetGemCounter()
    {
        return gemsUI.transform;
    }

    public void ShowGemAdd()
    {
        gemsUI.HideGems();
    }

    #endregion
}
