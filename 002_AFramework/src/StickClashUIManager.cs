/*
 * Drives the stick-clash mode's in-game HUD. Start wires the buttons and event-manager listeners,
 * then reacts to game-manager events by rewriting level and strength texts, resizing a two-part
 * strength bar and swapping Spine skeletons for the character, creeps and boss. Game state is read
 * from GameStickClashManager.Instance. This class writes back only skin indices, PlayerPrefs keys
 * and the static animation names in AnimationDefine, which other code then plays. Upgrades go
 * either through a coin check or through a rewarded ad, whose callback is stored before the ad is
 * shown. Tutorial notes are chosen by the current level and the PlayerPrefs tutorial key.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static ConstDefine;
using DG.Tweening;
using AppsFlyerSDK;
using System;
using UnityEngine.Events;

/// <summary>
/// Scene singleton through SingletonMonoBehaviour. Every serialized reference below is dereferenced
/// without null checks, so each must be assigned in the inspector.
/// </summary>
public class StickClashUIManager : SingletonMonoBehaviour<StickClashUIManager>
{
    [Header("UI text")]
    [SerializeField]
    TextMeshProUGUI levelGameText;

    [SerializeField]
    TextMeshProUGUI stepGameText, characterStrengthText, enemyStrengthText;

    [SerializeField]
    TextMeshProUGUI enemyStrengthInfoText, characterStrengthInfoText;

    [SerializeField]
    TextMeshProUGUI characterLevelText, enemyLevelText;

    [SerializeField]
    TextMeshProUGUI upgradeValueText, upgradeDameNextValueText;

    [Header("UI button")]
    [SerializeField]
    Button fightButton;

    [SerializeField]
    Button upgradeButton, upgradeWithAdsButton, homeButton;

    [SerializeField]
    GameObject gamePlayPanel, upgradePanel;

    [SerializeField]
    GameObject characterInfoObj, enemyInfoObj;

    [SerializeField]
    GameObject healthBarObj;
    [SerializeField]
    RectTransform playerHealthBarFillRect, enemyHealthBarFillRect;

    /// <summary>
    /// Swapped onto the upgrade button by UpdateUpgradeWithCoinButton: blue when the coin check
    /// passes, gray when it fails.
    /// </summary>
    public Sprite grayButtonSprite, blueButtonSprite;

    /// <summary>
    /// Captured once by GetHealthBarInfo from the player fill rect. ChangeHealthBar treats this
    /// full width and position as the whole bar shared by both fills.
    /// </summary>
    Vector2 sizeHealthBarFill;
    Vector2 startPosHealthBarFill;

    /// <summary>
    /// Player share of the combined strength, from 0 to 100, as computed by the last
    /// ChangeHealthBar.
    /// </summary>
    float percentFill;
    int maxCountChangeHealthBar;
    /// <summary>
    /// ResetHealthBar zeroes the player counter and restores the player width to the full bar
    /// width. The bar coroutines store the widths they read into these fields.
    /// </summary>
    int countChangePlayerHealthBar;
    float currentSizeDeltaPlayerHealthBar;
    int countChangeEnemyHealthBar;
    float currentSizeDeltaEnemyHealthBar;

    [Header("Tutorial")]
    [SerializeField]
    RectTransform[] note;

    [SerializeField]
    RectTransform arrowNote;

    [Header("Result panel")]
    [SerializeField]
    GameObject resultPanel;

    [SerializeField]
    GameObject openChestPanel;

    [SerializeField]
    [Header("Coin Request")]
    private GameObject coinRequestPanel;

    [SerializeField]
    [Header("Action ske")]
    private SkeletonGraphic playerFireSke;

    [SerializeField]
    private SkeletonGraphic playerIceSke;

    [SerializeField]
    private SkeletonGraphic creepSke, bossSke;

    [SerializeField]
    private GameObject fireHeadObj;

    [SerializeField]
    [Header("Hand")]
    private GameObject handAttack;

    [SerializeField]
    private GameObject handUpgrade;

    /// <summary>
    /// Set to true by SetWithNextLevel and cleared at the start of every SetCharSkin.
    /// </summary>
    private bool isWin;

    /// <summary>
    /// GetHealthBarInfo must run before the first ChangeHealthBar, reached here through StartLevel.
    /// Until then the captured size is zero, and every fill would get zero width.
    /// </summary>
    void Start()
    {
        GetHealthBarInfo();

        fightButton.onClick.AddListener(FightButtonClick);
        upgradeButton.onClick.AddListener(() => UpgradeButtonClick(false));
        upgradeWithAdsButton.onClick.AddListener(() => UpgradeButtonClick(true));
        homeButton.onClick.AddListener(HomeBtnClick);

        // Events are keyed by the enum name as a string, so the trigger side must use the same
        // ToString text.
        EventManager.StartListening(EventID.UpdateStickClashModeGameLevel.ToString(), UpdateGameLevelInfoText);
        EventManager.StartListening(EventID.UpdateStickClashModeCharacterLevel.ToString(), UpdateCharacterInfoText);
        EventManager.StartListening(EventID.UpdateStickClashModeEnemyLevel.ToString(), UpdatatEnemyInfoText);
        EventManager.StartListening(EventID.StickClashCharacterLevelUp.ToString(), CharacterLevelUp);
        EventManager.StartListening(EventID.StickClashModeNextStep.ToString(), NextStep);
        // A win reaches two listeners: one records the win and sends analytics, the other opens
        // the result panel. A loss only opens the result panel.
        EventManager.StartListening(EventID.StickClashModeWinLevel.ToString(), SetWithNextLevel);
        EventManager.StartListening(EventID.StickClashModeWinLevel.ToString(), ShowResult);
        EventManager.StartListening(EventID.StickClashModeLose.ToString(), ShowResult);
        // Next level and replay both go through StartLevel, so a replay resets texts, the bar, the
        // upgrade panel and tutorial notes exactly as a new level does.
        EventManager.StartListening(EventID.StickClashModeNextLevel.ToString(), StartLevel);
        EventManager.StartListening(EventID.StickClashModeReplayLevel.ToString(), StartLevel);

        // The first level is started directly rather than through an event.
        StartLevel();
    }

    /// <summary>
    /// A level starts: the texts and the bar show the fighters, the upgrade panel opens and the
    /// tutorial shows its note.
    /// </summary>
    void StartLevel()
    {
        UpdateGameLevelInfoText();
        SetPosCharAndEnemyInfoUI();
        // Reopened at every level start; a successful upgrade hides it again.
        upgradePanel.SetActive(true);
        ChangeHealthBar();
        CheckTutorial();
    }

    /// <summary>
    /// A new step: on the boss step the boss and its creep skin come in.
    /// </summary>
    void NextStep()
    {
        ChangeHealthBar();
        if (GameStickClashManager.Instance.levelMode == LevelMode.BOSS)
        {
            // The same creep skin index picks both the creep and the boss assets. The coroutine
            // has no real wait, so it finishes inside this call.
            StartCoroutine(SetBossSkin(GameStickClashManager.Instance.creepSkinData.currentSkin));
        }
    }

    /// <summary>
    /// A level up dresses the character in the next skin.
    /// </summary>
    void CharacterLevelUp()
    {
        // Wraps around the skeleton list. With three skeletons and current skin 2, next is (2 + 1)
        // % 3 = 0. An empty list would throw a divide-by-zero.
        int nextSkin = (GameStickClashManager.Instance.characterSkinData.currentSkin + 1) % GameStickClashManager.Instance.characterList.Length;
        StartCoroutine(SetCharSkin(nextSkin));
    }

    void Update()
    {
        // Pressing Z re-reads the manager's values into the character texts and the upgrade
        // section.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            UpdateCharacterInfoText();
        }
    }

    void OnDisable()
    {
        // KillAll stops every DOTween tween in the app, not only this object's, including the
        // looping tutorial arrow.
        DOTween.KillAll();
    }

    #region Invoke from Game Manager

    void UpdateGameLevelInfoText()
    {
        levelGameText.text = ConstDefine.LEVEL + GameStickClashManager.Instance.currentGameLevel;
    }

    void UpdateCharacterInfoText()
    {
        characterStrengthInfoText.text = GameStickClashManager.Instance.characterStrength.ToString();

        characterLevelText.text = ConstDefine.LEVEL + GameStickClashManager.Instance.characterLevel;

        characterStrengthText.text = ConstDefine.DAME_GAME_TEXT + GameStickClashManager.Instance.characterStrength;

        // On the last step only the step number is shown. Earlier steps show step/total: if
        // AMOUNT_STEP were 5, step 2 would read WEAPON_LEVEL + "2/5".
        if (GameStickClashManager.Instance.currentGameStepOfLevel == ConstDefine.AMOUNT_STEP)
        {
            stepGameText.text = ConstDefine.WEAPON_LEVEL + GameStickClashManager.Instance.currentGameStepOfLevel;
        }
        else
        {
            stepGameText.text = ConstDefine.WEAPON_LEVEL + GameStickClashManager.Instance.currentGameStepOfLevel + "/" + ConstDefine.AMOUNT_STEP;
        }

        // Any caller of this method also refreshes the upgrade cost, the next-strength preview and
        // the upgrade button sprite.
        UpdateUpgradeValueText();
        UpdateDameUpgradeNextValueText();
        UpdateUpgradeWithCoinButton();
    }

    void UpdatatEnemyInfoText()
    {
        enemyLevelText.text = ConstDefine.ENEMY_GAME_TEXT + GameStickClashManager.Instance.enemyStrength;

        enemyStrengthInfoText.text = GameStickClashManager.Instance.enemyStrength.ToString();

        enemyStrengthText.text = ConstDefine.WEAPON_LEVEL + GameStickClashManager.Instance.enemyLevel;
    }

    void UpdateUpgradeValueText()
    {
        upgradeValueText.text = ConstDefine.UPGRADE_VALUE_TEXT + GameStickClashManager.Instance.GetUpgradeCoin();
    }

    void UpdateDameUpgradeNextValueText()
    {
        // The preview is (characterLevel + 1) * STRENGTH_PER_LEVEL. At level 4 with 10 per level
        // it shows 50.
        upgradeDameNextValueText.text = ConstDefine.UPGRADE_VALUE_REVIEW_TEXT + (GameStickClashManager.Instance.characterLevel + 1) * ConstDefine.STRENGTH_PER_LEVEL;
    }

    #endregion

    #region SetPosition

    /// <summary>
    /// change pos character and enemy when level up or retry
    /// </summary>
    void SetPosCharAndEnemyInfoUI()
    {
        // Only rewrites both sets of info texts; no transform is moved here.
        UpdateCharacterInfoText();
        UpdatatEnemyInfoText();
    }

    #endregion

    #region Click

    public void HomeBtnClick()
    {
        // HomeGame is triggered right after the interstitial call, without waiting for the ad to
        // close.
        ManagerAds.Instance.ShowInterstitial();

        EventManager.TriggerEvent("HomeGame");
    }

    void FightButtonClick()
    {
        SoundManager.Instance.PlaySoundClickButton();

        // Tutorial key 0 means the tutorial is still running. PlayerPrefs.GetInt returns 0 for a
        // missing key, so a first run counts as tutorial. The fight note is hidden once the player
        // fights.
        if (PlayerPrefs.GetInt(ConstDefine.KEY_TUTORIAL) == 0)
        {
            note[3].gameObject.SetActive(false);
        }

        // Fight runs before the texts are refreshed, so they show the post-fight values.
        GameStickClashManager.Instance.Fight();

        UpdateCharacterInfoText();

        playerFireSke.gameObject.SetActive(false);
        creepSke.gameObject.SetActive(false);

        // SetCreepSkin reads levelData.currentSkin to decide whether to hide the boss. It has no
        // real yield, so StartCoroutine runs it to the end before the next line overwrites that
        // value.
        StartCoroutine(SetCreepSkin(GameStickClashManager.Instance.creepSkinData.currentSkin));

        GameStickClashManager.Instance.levelData.currentSkin = GameStickClashManager.Instance.creepSkinData.currentSkin;

        // Copies the character's skin index into characterData so both records match.
        GameStickClashManager.Instance.characterData.currentSkin = GameStickClashManager.Instance.characterSkinData.currentSkin;


    }

    void UpgradeButtonClick(bool isAds)
    {
        if (!isAds)
        {
            SoundManager.Instance.PlaySoundClickButton();

            // CheckCoinUpgrade only gates the coin path. The upgrade itself happens inside the
            // manager's UpgradeButtonClick.
            if (GameStickClashManager.Instance.CheckCoinUpgrade())
            {
                // Tutorial hands move from the upgrade button to the attack button, and the fight
                // button appears.
                handUpgrade.SetActive(false);
                handAttack.SetActive(true);

                fightButton.gameObject.SetActive(true);

                GameStickClashManager.Instance.UpgradeButtonClick();

                // The bar is rebuilt from the post-upgrade strengths before the texts are
                // rewritten.
                ChangeHealthBar();

                UpdateCharacterInfoText();

                Utils.HidePanel(upgradePanel, 0, Vector3.zero, 0);

                GameStickClashManager.Instance.characterBoyController.AnimationChar(AnimationDefine.ANIMATION_CHAR_IDLE, true);
            }
            else
            {
                // Without enough coins, the coin request panel opens and the upgrade panel stays
                // up.
                coinRequestPanel.SetActive(true);
            }
        }
        else
        {
            // The callback is built first, then stored on both the manager and ManagerAds before
            // the ad is shown. Each click replaces the previous callback. Unlike the coin path,
            // this one does not refresh the texts or the tutorial hands.
            GameStickClashManager.Instance.admobResultRewardeAction = (success) =>
            {
                // Only a watched ad raises the fighter, by VALUE_UPGRADE levels.
                if (!success)
                {
                    return;
                }

                // Upgrade receives an absolute target level. At level 7 with VALUE_UPGRADE 3 it
                // asks for level 10.
                GameStickClashManager.Instance.Upgrade(GameStickClashManager.Instance.characterLevel + ConstDefine.VALUE_UPGRADE);

                ChangeHealthBar();

                Utils.HidePanel(upgradePanel, 0, Vector3.zero, 0);

                GameStickClashManager.Instance.characterBoyController.AnimationChar(AnimationDefine.ANIMATION_CHAR_IDLE, true);
            };

            ManagerAds.Instance.admobRewardeAction = GameStickClashManager.Instance.admobResultRewardeAction;
            Utils.ShowRewardedAd();

        }

    }

    #endregion

    #region UI Update

    void UpdateUpgradeWithCoinButton()
    {
        // The sprite is chosen anew on each refresh and reflects affordability at that moment
        // only.
        upgradeButton.GetComponent<Image>().sprite = GameStickClashManager.Instance.CheckCoinUpgrade() ? blueButtonSprite : grayButtonSprite;
    }

    #endregion

    #region State Game
    //result game
    void ShowResult()
    {
        // Opens the same panel for both win and loss, with no animation.
        resultPanel.SetActive(true);
    }

    /// <summary>
    /// Shows a stick-clash panel by its ViewId name; isHideOther hides the others first.
    /// </summary>
    public void ShowUIView(string viewId, bool isHideOther = false, UnityAction onShown = null, bool isAnimation = true)
    {
        // Hides all three panels, including the one about to be shown; the next lines reactivate
        // it.
        if (isHideOther)
        {
            gamePlayPanel.SetActive(false);
            resultPanel.SetActive(false);
            openChestPanel.SetActive(false);
        }

        GameObject view = GetView(viewId);
        view.SetActive(true);

        // Pops the view from zero scale to full scale over 0.3 s. onShown runs immediately, not
        // when the tween ends.
        if (isAnimation)
        {
            view.transform.localScale = Vector3.zero;
            view.transform.DOScale(Vector3.one, 0.3f);
        }

        onShown?.Invoke();
    }

    public void HideUIView(string viewId)
    {
        GetView(viewId).SetActive(false);
    }

    /// <summary>
    /// Any id that is not the result or chest panel falls back to the gameplay panel, so HideUIView
    /// with such an id hides gameplay.
    /// </summary>
    GameObject GetView(string viewId)
    {
        if (viewId == ViewId.StickClashResultPanel.ToString())
        {
            return resultPanel;
        }
        if (viewId == ViewId.StickClashOpenChestPanel.ToString())
        {
            return openChestPanel;
        }
        return gamePlayPanel;
    }

    /// <summary>
    /// Runs when a level is complete: isWin is set and the completion event is sent.
    /// </summary>
    void SetWithNextLevel()
    {
        // The local flag is set on every win event. The analytics event is sent only when the
        // manager's own isWin is true, tagged with the current level under ACTIVITY.
        isWin = true;

        if (GameStickClashManager.Instance.isWin)
        {
            AppsFlyer.sendEvent(FirebaseEvent.HIT_COMPLETE, new Dictionary<string, string>()
            {
                [ACTIVITY] = GameStickClashManager.Instance.currentGameLevel.ToString(),
            });
        }
    }

    #endregion

    #region Skin

    /// <summary>
    /// Hides both effect skeletons and clears isWin. If skinId equals the current skin, nothing
    /// else happens. Otherwise it waits 1 s, then rebuilds the character skeleton with the new
    /// skin.
    /// </summary>
    IEnumerator SetCharSkin(int skinId)
    {
        playerFireSke.gameObject.SetActive(false);
        playerIceSke.gameObject.SetActive(false);

        isWin = false;

        if (GameStickClashManager.Instance.characterSkinData.currentSkin != skinId)
        {
            yield return new WaitForSeconds(1f);

            GameStickClashManager.Instance.characterSkinData.currentSkin = skinId;

            CharacterData charData = GameStickClashManager.Instance.characterData;

            // The Spine skin name is nameChar + "_" + skinId, so skin 2 becomes nameChar_2, and
            // that skin must exist in the chosen asset.
            string charName = charData.nameChar.ToString() + "_" + skinId;

            // Stores the chosen skin in PlayerPrefs under the nameChar string.
            PlayerPrefs.SetInt(charData.nameChar.ToString(), skinId);

            // Clear, assign, then Initialize(true) rebuilds the skeleton from the new data.
            // SetSkin must come after Initialize, because Initialize creates the Skeleton it acts
            // on.
            GameStickClashManager.Instance.characterSke.Clear();
            GameStickClashManager.Instance.characterSke.skeletonDataAsset = GameStickClashManager.Instance.characterList[skinId];

            GameStickClashManager.Instance.characterSke.Initialize(true);
            GameStickClashManager.Instance.characterSke.Skeleton.SetSkin(charName);

            // These statics are global, so later plays of ANIMATION_CHAR_IDLE and ANIMATION_CHAR
            // use this skin's names. Both name arrays need an entry for every skin index.
            AnimationDefine.ANIMATION_CHAR_IDLE = charData.nameAnimIdle[skinId];
            AnimationDefine.ANIMATION_CHAR = charData.nameAnimActive[skinId];

            GameStickClashManager.Instance.characterBoyController.AnimationChar(AnimationDefine.ANIMATION_CHAR_IDLE, true);
        }
    }

    /// <summary>
    /// Skin 1 maps to creepSkinList[0] and every other value to creepSkinList[1], with matching
    /// animation names.
    /// </summary>
    IEnumerator SetCreepSkin(int skinId)
    {
        GameStickClashManager.Instance.enemySke.Clear();

        // Reads the skin recorded for the previous fight: only when it was 1 is the boss skeleton
        // hidden.
        if (GameStickClashManager.Instance.levelData.currentSkin == 1)
        {
            bossSke.gameObject.SetActive(false);
        }

        if (skinId == 1)
        {
            GameStickClashManager.Instance.enemySke.skeletonDataAsset = GameStickClashManager.Instance.creepSkinList[0];

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-1/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-1/attack";
        }
        else
        {
            GameStickClashManager.Instance.enemySke.skeletonDataAsset = GameStickClashManager.Instance.creepSkinList[1];

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-2/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-2/attack";
        }

        GameStickClashManager.Instance.enemySke.Initialize(true);

        // Loops the creep idle animation on track 0 of the rebuilt skeleton.
        GameStickClashManager.Instance.enemySke.AnimationState.SetAnimation(0, AnimationDefine.ANIMATION_CREEP_IDLE, true);

        yield break;
    }

    /// <summary>
    /// Uses the same mapping as SetCreepSkin, with skin 1 picking list index 0 and any other value
    /// index 1. It also activates and rebuilds the boss skeleton, and both loop their idle
    /// animation on track 0.
    /// </summary>
    IEnumerator SetBossSkin(int skinId)
    {
        GameStickClashManager.Instance.enemySke.Clear();

        bossSke.gameObject.SetActive(true);

        bossSke.Clear();

        if (skinId == 1)
        {
            GameStickClashManager.Instance.enemySke.skeletonDataAsset = GameStickClashManager.Instance.creepSkinList[0];

            bossSke.skeletonDataAsset = GameStickClashManager.Instance.bossSkinList[0];

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-1/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-1/attack";

            AnimationDefine.ANIMATION_BOSS_IDLE = "Boss-1/idle";
            AnimationDefine.ANIMATION_BOSS = "Boss-1/attack";
        }
        else
        {
            GameStickClashManager.Instance.enemySke.skeletonDataAsset = GameStickClashManager.Instance.creepSkinList[1];

            bossSke.skeletonDataAsset = GameStickClashManager.Instance.bossSkinList[1];

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-2/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-2/attack";

            AnimationDefine.ANIMATION_BOSS_IDLE = "Boss-2/idle";
            AnimationDefine.ANIMATION_BOSS = "Boss-2/attack";
        }

        GameStickClashManager.Instance.enemySke.Initialize(true);

        GameStickClashManager.Instance.enemySke.AnimationState.SetAnimation(0, AnimationDefine.ANIMATION_CREEP_IDLE, true);

        bossSke.Initialize(true);

        bossSke.AnimationState.SetAnimation(0, AnimationDefine.ANIMATION_BOSS_IDLE, true);

        yield break;
    }

    #endregion

    #region healthBar

    /// <summary>
    /// The player rect alone serves as the reference size and position for both fills.
    /// </summary>
    void GetHealthBarInfo()
    {
        startPosHealthBarFill = playerHealthBarFillRect.anchoredPosition;
        sizeHealthBarFill = playerHealthBarFillRect.sizeDelta;
    }

    /// <summary>
    /// Only resets fields; no rect is touched here.
    /// </summary>
    void ResetHealthBar()
    {
        currentSizeDeltaPlayerHealthBar = sizeHealthBarFill.x;
        countChangePlayerHealthBar = 0;
    }

    /// <summary>
    /// reset health bar and change value
    /// </summary>
    public void ChangeHealthBar()
    {
        // Sizes the player bar to its share of the two strengths, the enemy bar to the rest. With a 300 wide
        // bar, 30 upgrade and 70 spawn, the fill is 30%, the width 90 and the x shift -(300-90)/2
        // = -105. With a centred pivot that keeps the left edge in place. The total must be above
        // zero, since 0/0 gives NaN.
        ResetHealthBar();

        float totalHealth = GameStickClashManager.Instance.characterStrength + GameStickClashManager.Instance.enemyStrength;

        percentFill = GameStickClashManager.Instance.characterStrength * 100 / totalHealth;

        float changePlayerSizeWidth = percentFill * sizeHealthBarFill.x / 100;
        float changePlayerAnchoredPosX = startPosHealthBarFill.x - (sizeHealthBarFill.x - changePlayerSizeWidth) / 2;

        playerHealthBarFillRect.sizeDelta = new Vector2(changePlayerSizeWidth, sizeHealthBarFill.y);
        playerHealthBarFillRect.anchoredPosition = new Vector2(changePlayerAnchoredPosX, startPosHealthBarFill.y);

        // The enemy bar fills the rest of the same bar from its right edge.
        float changeEnemySizeWidth = sizeHealthBarFill.x - changePlayerSizeWidth;
        enemyHealthBarFillRect.sizeDelta = new Vector2(changeEnemySizeWidth, sizeHealthBarFill.y);
        // The enemy centre sits half the player width right of the start. With a 300 bar and a 90
        // player fill, it is start + 45 with width 210, so its left edge is start + 45 - 105 =
        // start - 60. That matches the player's right edge at start - 105 + 45.
        enemyHealthBarFillRect.anchoredPosition = new Vector2(startPosHealthBarFill.x + changePlayerSizeWidth / 2, startPosHealthBarFill.y);

        // Both coroutines fire 0.2 s later and may replace the widths just set.
        StartCoroutine(ChangePlayerHealthBar(2f));
        StartCoroutine(ChangeEnemyHealthBar(2f));
    }

    /// <summary>
    /// After 0.2 s it runs once. A fill whose width is exactly 50, 110, 170 or 230 grows by 60, and
    /// its x is set to the old width minus 10; any other width stays. Example: width 110 becomes
    /// 170 at x = 100. The float comparison must match exactly.
    /// </summary>
    IEnumerator ChangePlayerHealthBar(float nextTimeMove)
    {
        yield return new WaitForSeconds(0.2f);

        currentSizeDeltaPlayerHealthBar = playerHealthBarFillRect.sizeDelta.x;

        if (playerHealthBarFillRect.sizeDelta.x == 50f)
        {
            playerHealthBarFillRect.sizeDelta = new Vector2(110, sizeHealthBarFill.y);
            playerHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaPlayerHealthBar - 10, startPosHealthBarFill.y);
        }
        else if (playerHealthBarFillRect.sizeDelta.x == 110f)
        {
            playerHealthBarFillRect.sizeDelta = new Vector2(170, sizeHealthBarFill.y);
            playerHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaPlayerHealthBar - 10, startPosHealthBarFill.y);
        }
        else if (playerHealthBarFillRect.sizeDelta.x == 170f)
        {
            playerHealthBarFillRect.sizeDelta = new Vector2(230, sizeHealthBarFill.y);
            playerHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaPlayerHealthBar - 10, startPosHealthBarFill.y);
        }
        else if (playerHealthBarFillRect.sizeDelta.x == 230f)
        {
            playerHealthBarFillRect.sizeDelta = new Vector2(290, sizeHealthBarFill.y);
            playerHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaPlayerHealthBar - 10, startPosHealthBarFill.y);
        }
    }

    /// <summary>
    /// Mirrors the player coroutine on the enemy fill, taking y from the player's start position.
    /// </summary>
    IEnumerator ChangeEnemyHealthBar(float nextTimeMove)
    {
        yield return new WaitForSeconds(0.2f);

        currentSizeDeltaEnemyHealthBar = enemyHealthBarFillRect.sizeDelta.x;

        if (enemyHealthBarFillRect.sizeDelta.x == 50f)
        {
            enemyHealthBarFillRect.sizeDelta = new Vector2(110, sizeHealthBarFill.y);
            enemyHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaEnemyHealthBar - 10, startPosHealthBarFill.y);
        }
        else if (enemyHealthBarFillRect.sizeDelta.x == 110f)
        {
            enemyHealthBarFillRect.sizeDelta = new Vector2(170, sizeHealthBarFill.y);
            enemyHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaEnemyHealthBar - 10, startPosHealthBarFill.y);
        }
        else if (enemyHealthBarFillRect.sizeDelta.x == 170f)
        {
            enemyHealthBarFillRect.sizeDelta = new Vector2(230, sizeHealthBarFill.y);
            enemyHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaEnemyHealthBar - 10, startPosHealthBarFill.y);
        }
        else if (enemyHealthBarFillRect.sizeDelta.x == 230f)
        {
            enemyHealthBarFillRect.sizeDelta = new Vector2(290, sizeHealthBarFill.y);
            enemyHealthBarFillRect.anchoredPosition = new Vector2(currentSizeDeltaEnemyHealthBar - 10, startPosHealthBarFill.y);
        }
    }

    #endregion


    /// <summary>
    /// Does nothing once the tutorial key is nonzero. Level 0 shows note 0 and hides note 1. Level
    /// 1 shows note 1 and hides notes 0 and 2. Level 2 shows note 2 and hides notes 0 and 1. Any
    /// other level sets the key to 1, ending the tutorial for later runs.
    /// </summary>
    void CheckTutorial()
    {
        if (PlayerPrefs.GetInt(ConstDefine.KEY_TUTORIAL) != 0)
        {
            return;
        }

        if (GameStickClashManager.Instance.currentGameLevel == 0 || GameStickClashManager.Instance.currentGameLevel == 1)
        {
            note[GameStickClashManager.Instance.currentGameLevel].gameObject.SetActive(true);

            if (GameStickClashManager.Instance.currentGameLevel == 0)
            {
                note[1].gameObject.SetActive(false);
            }

            if (GameStickClashManager.Instance.currentGameLevel == 1)
            {
                note[0].gameObject.SetActive(false);
                note[2].gameObject.SetActive(false);
            }

            // Each call starts a new endless arrow tween.
            ArrowAnimation();
        }
        else if (GameStickClashManager.Instance.currentGameLevel == 2)
        {
            note[0].gameObject.SetActive(false);
            note[1].gameObject.SetActive(false);

            note[2].gameObject.SetActive(true);
            ArrowAnimation();
        }
        else
        {
            PlayerPrefs.SetInt(ConstDefine.KEY_TUTORIAL, 1);
            return;
        }
    }

    void UpdateLevelProgress()
    {
        // The level index wraps by the number of map prefabs, and the same index selects both the
        // map and the zone inside it.
        int currentLevelIndex = GameStickClashManager.Instance.currentGameLevel % GameStickClashManager.Instance.listMapPrefab.Length;

        if (OilManager.Instance.envirConfigControllerWithSetting_SO.maps[currentLevelIndex] == null)
        {
            Debug.Log("null level progress");
            return;
        }

        Zone zone = OilManager.Instance.envirConfigControllerWithSetting_SO.maps[currentLevelIndex].zones[currentLevelIndex];

        if (zone != null && zone.imageLevelProgress != null)
        {
            Debug.Log("Image " + zone.imageLevelProgress.name);
        }
    }

    void ArrowAnimation()
    {
        // Targets a point 20 units left of the arrow's anchored x and ping-pongs there every 0.35
        // s. A loop count of -1 repeats it until the tween is killed.
        arrowNote.DOLocalMove(new Vector3(arrowNote.anchoredPosition.x - 20, arrowNote.anchoredPosition.y, 0), 0.35f).SetLoops(-1, LoopType.Yoyo);
    }
}
