/*
 * Runs the game flow of one level as a singleton. Start finds the ProCamera2D, reads the level
 * index and the saved first-win flag, and subscribes to chest hits on the EventBus until
 * OnDestroy. The static waterCount, reset to zero in Start, decides each frame whether the water
 * loop fades in or out. CheckWin is latched by isCalWin, so the win bookkeeping, the PlayerPrefs
 * writes and the delayed victory coroutine run once. Revive marks the level as revived, and
 * victory reads that mark to choose the gem-skin path or the plain level-complete popup.
 */
using MoreMountains.NiceVibrations;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Com.LuisPedroFonseca.ProCamera2D;

public class GameManager : SingletonMonoBehaviour<GameManager>
{
    /// <summary>
    /// Assigned in Start, so the camera methods here expect Start to have run first.
    /// </summary>
    private ProCamera2D proCamera2D;

    /// <summary>
    /// SetTheme compares against this to skip rebuilding the background when the theme is
    /// unchanged.
    /// </summary>
    public LevelTheme levelTheme;

    [Header("Progessing")]
    public int coinCollectOfLevel;
    /// <summary>
    /// Set in Start and used to build the PlayerPrefs keys; level index plus one is the level's
    /// number in those keys.
    /// </summary>
    private int levelIndex;
    [Header("Enemy Kill")]
    public int enemyKillOfLevel;
    /// <summary>
    /// These per-type counters are raised only by SetEnmeyDeadValue, one per matching enemy name.
    /// </summary>
    public int e1KillOfLevel;
    public int e2KillOfLevel;
    public int e3KillOfLevel;
    public int e4KillOfLevel;
    public int e5KillOfLevel;
    public int e6KillOfLevel;
    public int e7KillOfLevel;
    public int e8KillOfLevel;
    
    public int b1KillOfLevel;
    public int b2KillOfLevel;
    public int b3KillOfLevel;
    public int b4KillOfLevel;
    public int b5KillOfLevel;
    
    [SerializeField] public bool win = false; //win means complete the level
    public bool wined; //already won before or not - means complate the level
    /// <summary>
    /// Latch so a second CheckWin call with win still true does not count the achievement, write
    /// progress or start victory again.
    /// </summary>
    private bool isCalWin;

    /// <summary>
    /// Static and reset to zero in Start; CheckWaterSFX plays the water loop while it is above zero
    /// and fades it out once it drops to zero or below.
    /// </summary>
    public static int waterCount;
    [SerializeField] private AudioSource waterAudioSource;

    [Header("Game Background")]
    [SerializeField] private SpriteRenderer gameBG;
    public Sprite[] gameBGSprite;
    /// <summary>
    /// When true, SetTheme rebuilds the background even if the theme is unchanged, then clears the
    /// flag.
    /// </summary>
    private bool justChangetime = false;

    public const string checkPointEvent = "checkPointEvent";
    /// <summary>
    /// Event name paired with a ChestInGame payload; Start subscribes to it and OnDestroy removes
    /// the handler.
    /// </summary>
    public const string takeDameEvent = "takeDameEvent";

    public GameState gameState = GameState.Play;
    public int skinID;
    public float timeCountMagnet;
    public bool isHaveFish;
    public float timeActiveFishGoal;
    public bool isClaimX2RewardAds;
    public bool isClaimX2RewardAdsSkin;
    public bool isClaimX2SuccessDaily;

    /// <summary>
    /// Whether sound effects are on, as the settings saved them.
    /// </summary>
    public bool soundEffect => PlayerPrefs.GetInt(GameController.SoundKey, 1) == 1;

    public GameObject Player => PlayerController.instance.gameObject;

    public override void Awake()
    {
        // The singleton base runs first, before the cheat UI is hidden.
        base.Awake();

        CheatCodeController.HideCheat();

    }
    void Start()
    {
        proCamera2D = FindObjectOfType<ProCamera2D>();
        waterCount = 0;
        levelIndex = SceneManage.instance.GetLevelIndex();
        // A missing key reads as 0, so a level never saved counts as not yet won.
        wined = PlayerPrefs.GetInt("_win" + levelIndex, 0) == 1;
        // Paired with the Unsubscribe in OnDestroy, so a destroyed manager is not called for later
        // chest hits.
        EventBus.Subscribe<ChestInGame>(takeDameEvent, OnChestTakeDame);
    }

    private void Update()
    {
        CheckWaterSFX();
    }

    private void OnDestroy()
    {
        EventBus.Unsubscribe<ChestInGame>(takeDameEvent, OnChestTakeDame);
    }

    /// <summary>
    /// The player touched a chest: it opens.
    /// </summary>
    private void OnChestTakeDame(ChestInGame chest)
    {
        chest.TakeDameByPlayer();
    }
    /// <summary>
    /// Adds the player as a camera target for 0.5 s, the same span as the revive protection, then
    /// removes it; a level without a PlayerController has neither.
    /// </summary>
    public void CameraTargetRevivie()
    {
        if (PlayerController.instance == null)
        {
            return;
        }
        // The player gets revive protection and becomes a camera target at the same time; the
        // coroutine below removes the target after the same 0.5 s.
        PlayerController.instance.SetReviveProtection(0.5f);
        proCamera2D.AddCameraTarget(PlayerController.instance.cameraTarget, 1f, 1f, 0f);
        StartCoroutine(SetCameraTargetRevive());
    }
    private IEnumerator SetCameraTargetRevive()
    {
        yield return new WaitForSeconds(.5f);
        // Reads PlayerController.instance again after the wait rather than keeping a reference
        // from before it.
        proCamera2D.RemoveCameraTarget(PlayerController.instance.cameraTarget);

    }

    public void CheckWaterSFX()
    {
        // Fade-in from silence over 1.5 s starts only when the source is stopped and music is on,
        // not the sound-effect setting.
        if(waterCount > 0 && GameController.instance.GetMusicState() && !waterAudioSource.isPlaying)
        {
            waterAudioSource.volume = 0;
            waterAudioSource.Play();
            waterAudioSource.DOFade(1f, 1.5f).SetEase(Ease.OutQuad).SetAutoKill(true);
        }
        else if(waterCount <= 0 && waterAudioSource.isPlaying)
        {
            // The fade-out lasts 1.3 s and Stop is called only when it completes, so the source
            // counts as playing until then.
            waterAudioSource.DOFade(0f, 1.3f).SetEase(Ease.OutQuad).SetAutoKill(true).OnComplete(() =>
            {
                waterAudioSource.Stop();
            });
        }
    }

    // The camera goes to the point over the seconds given.
    public void MoveCameraByBoss(Vector3 position, float duration)
    {
        // Keeps the camera's own z, so only x and y follow the given point.
        proCamera2D.transform.DOMove(new Vector3(position.x, position.y, proCamera2D.transform.position.z), duration);
    }

    public void ResetSmoothTime()
    {
        // Bounds are recalculated, the player is placed at the level's start point, and the camera
        // snaps at once to the background anchor.
        proCamera2D.RecalculateBounds();
        PlayerController.instance.transform.position = CurrentLevelController.instance.startPos.position;
        proCamera2D.MoveCameraInstantlyToPosition(CurrentLevelController.instance.bgOnly.position);
        
    }
    /// <summary>
    /// newSkinID != 0 when get gemchest
    /// </summary>
    /// <param name="newSkinID"></param>
    public void CheckWin(int newSkinID = 0)
    {
        // Runs on every call, so the player is healed even when the level is not yet won.
        PlayerController.instance.recoverHP(300);
        if (win && !isCalWin)
        {
            isCalWin = true;
            // Counted once per manager, because isCalWin is set just above.
            AchievementInfo.Count(TypeAchievement.CompleteTheLevel);

            //unlock & watched video when get gemchest
            if(newSkinID > 0)
            {
                GetSkinController.Instance.UnlockSkinPassLevel(newSkinID);
                newSkinID = 0;
            }

            // Only the first win of a level unlocks skins; the flag is saved under "_win" plus the
            // index, e.g. level 3 is "_win3". The level select reads "level" plus the level's number:
            // 5, 7, 9 and 11 for three, two, one and no stars, 0 while locked; the next level opens.
            if (!wined)
            {
                // levelIndex plus one is the level's number, matching the "level" keys below.
                UnlockSoSkin.UnLockSkinAndSprite(levelIndex + 1);
                wined = true;
                PlayerPrefs.SetInt("_win" + levelIndex, wined ? 1 : 0);
                // For example, levelIndex 2 with 2 stars stores 11 - 4 = 7 under "level3" and
                // opens "level4" at 11 if it was still 0.
                PlayerPrefs.SetInt("level" + (levelIndex + 1), 11 - 2 * GamePlayCanvasController.instance.StarCount);
                // Only a locked next level is set, so the star value of a level already played is
                // kept.
                if (PlayerPrefs.GetInt("level" + (levelIndex + 2)) == 0)
                {
                    PlayerPrefs.SetInt("level" + (levelIndex + 2), 11);
                }
            }

            // On the last level of the second theme, boss progress is cleared and the world's
            // current level goes back to 1; this runs after the PlayerPrefs writes, so they still
            // use the original index.
            if (levelIndex == WorldManager_2.LEVEL_THEME2 - 1)
            {
                SaveWorldProgessing.SetBossProgessing(BossName.All, false);
                levelIndex = 1;
                WorldManager_2.instance.SetCurrentLevel(levelIndex);
            }

            ShowInterData.countWon++;

            // The victory coroutine waits 1.26 s and then branches on whether the player revived
            // in this level.
            StartCoroutine(victory());
            ShowSKAd.WinGameEvent();
        }
    }
    
    public void Revive()
    {
        // The two popups are hidden only when both instances exist; if either is missing, neither
        // is touched.
        if(WinPopup.instance != null && CompletePopup.instance != null)
        {
            WinPopup.instance.gameObject.SetActive(false);
            CompletePopup.instance.gameObject.SetActive(false);
        }
        // The player the level has comes back at the active checkpoint.
        if (PlayerController.instance != null)
        {
            PlayerController.instance.RegisterPlayerRespawn();
            PlayerController.instance.ResetAfterRevive();
        }
        if (FireController.Instance != null)
        {
            // The fire object is moved to the active checkpoint before its own Revive is called.
            FireController.Instance.transform.position = LevelManager.instance.GetCheckPointPos();
            FireController.Instance.Revive();
        }
        GameController.instance.Revive();
        // victory reads this mark: 0 leads to the gem-skin check, any other value to the plain
        // level-complete popup.
        StorageManager.playerReviveThisLevel = 1;
    }

    public void die()
    {
        DeadPopup.instance.gameObject.SetActive(true);
    }
    public void Victory()
    {
        // Stops the camera follow and shows the win coins at once, then calls OnWinLevel after 1.5
        // s.
        CameraController.instance.StopFollowing();
        WinCoinManager.Instance.ShowWinCoin();
        WinCoinManager.Instance.WinXCoin();
        StartCoroutine(OnDelayVictory());

    }

    private IEnumerator OnDelayVictory()
    {
        yield return new WaitForSeconds(1.5f);

        GameController.instance.OnWinLevel();

    }
    private IEnumerator victory()
    {
        yield return new WaitForSeconds(1.26f);
        // A level finished without any revive goes to the gem-skin unlock check instead of the
        // direct completion flow.
        if (StorageManager.playerReviveThisLevel == 0)
        {
            GetSkinController.instance.CheckSkinUnlockWinGem();

        }
        else
        {
            MMVibrationManager.Haptic(HapticTypes.Success, true, true);
            txt_Complance.instance.Show();
            // Advanced only on the revived branch, before the level-complete popup is shown.
            LevelController.stockLevelId++;

            UIManager.instance.GetPopup<MainUI>().ShowLevelComplete();
        }
    }

    /// <summary>
    /// Counts collected coins for the level and toward their achievements and fills the star bar;
    /// the last coin of the level completes the coin missions.
    /// </summary>
    public void CollectCoin(int value)
    {
        // Example: with 20 coins in the level, the coin that brings the current count to 20
        // triggers AllCoinInLevelCollected; the test is exact equality.
        coinCollectOfLevel += value;
        AchievementInfo.Count(TypeAchievement.CollectCoin, value);
        ResourceController.Coin.SetCoinCollect(coinCollectOfLevel);
        // LevelManager updates its own collected count first, so the values read next already
        // include this coin.
        LevelManager.instance.CollectCoin();
        int total = LevelManager.instance.totalAmountCoinInLevel;
        int current = LevelManager.instance.currentAmountCoinCollectInLevel;
        GamePlayCanvasController.instance.FillStarCollection(total, current);
        if (current == total)
        {
            AllCoinInLevelCollected();
        }
    }

    public void SetTheme()
    {
        // The cast binds before the subtraction, so levelId 1 gives the theme whose value is 0,
        // and levelId 0 gives the value -1.
        LevelTheme theme = (LevelTheme)CurrentLevelController.instance.levelId - 1;
        if (levelTheme != theme || justChangetime)
        {
            justChangetime = false;
            levelTheme = theme;
            
            // Every background child is hidden, then only child 0 is shown for levelId 0, or child
            // 1 for any other id.
            foreach (Transform child in CurrentLevelController.instance.background.transform)
            {
                child.gameObject.SetActive(false);
            }

            if(CurrentLevelController.instance.levelId == 0)
            {
                CurrentLevelController.instance.background.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                CurrentLevelController.instance.background.transform.GetChild(1).gameObject.SetActive(true);
            }
            // update background
            SetGameBG();
        }

    }

    // set game background
    private void SetGameBG()
    {
        if(CurrentLevelController.instance.levelId == 0)
        {
            // Mirrors the split in SetTheme: sprite 0 for levelId 0, sprite 1 for any other id.
            gameBG.sprite = gameBGSprite[0];
        }
        else
        {
            gameBG.sprite = gameBGSprite[1];
        }
    }
    // end set game background

    #region water

    public void AllCoinInLevelCollected()
    {
        // Sets missions 3, 4 and 9 to 1 when the last coin of the level is taken.
        MissionData_Block.Instance.SetValueMission(Mission.Mission_3, 1);
        MissionData_Block.Instance.SetValueMission(Mission.Mission_4, 1);
        MissionData_Block.Instance.SetValueMission(Mission.Mission_9, 1);
    }

    #endregion

    #region KillCount

    private void SetEnmeyDeadValue(EnemyName enemyName)
    {
        // Each known enemy or boss name raises its own counter by one; a name with no case leaves
        // all counters unchanged.
        switch (enemyName)
        {
            case EnemyName.E1:
                e1KillOfLevel++;
                break;
            case EnemyName.E2:
                e2KillOfLevel++;
                break;
            case EnemyName.E3:
                e3KillOfLevel++;
                break;
            case EnemyName.E4:
                e4KillOfLevel++;
                break;
            case EnemyName.E5:
                e5KillOfLevel++;
                break;
            case EnemyName.E6:
                e6KillOfLevel++;
                break;
            case EnemyName.E7:
                e7KillOfLevel++;
                break;
            case EnemyName.E8:
                e8KillOfLevel++;
                break;
            case EnemyName.B1:
                b1KillOfLevel++;
                break;
            case EnemyName.B2:
                b2KillOfLevel++;
                break;
            case EnemyName.B3:
                b3KillOfLevel++;
                break;
            case EnemyName.B4:
                b4KillOfLevel++;
                break;
            case EnemyName.B5:
                b5KillOfLevel++;
                break;
            
        }
    }


    private void CheckEnemyDeadComplete()
    {
        // Sets missions 1, 2 and 8 to 1, in the same way the coin path sets its missions.
        MissionData_Block.Instance.SetValueMission(Mission.Mission_1, 1);
        MissionData_Block.Instance.SetValueMission(Mission.Mission_2, 1);
        MissionData_Block.Instance.SetValueMission(Mission.Mission_8, 1);

    }


    #endregion
    
}
