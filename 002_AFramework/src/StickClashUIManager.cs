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

/// <summary>
/// Drives the in-game UI: texts, upgrade buttons, health bars, skins, tutorial notes and the result
/// panel.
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

    public Sprite grayButtonSprite, blueButtonSprite;

    Vector2 sizeHealthBarFill;
    Vector2 startPosHealthBarFill;

    float percentFill;
    int maxCountChangeHealthBar;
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

    private bool isWin;

    void Start()
    {
        GetHealthBarInfo();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            UpdateCharacterInfoText();
        }
    }

    void OnDisable()
    {
        // This stops every DOTween tween in the game, not only this screen's, including the
        // endless arrow loop.
        DOTween.KillAll();
    }

    #region Invoke from Game Manager

    void UpdateGameLevelInfoText()
    {
        levelGameText.text = ConstDefine.LEVEL + StickClashGameManager.Instance.level;
    }

    void UpdateCharacterInfoText()
    {
        StickClashGameManager.Instance.SetCharacterStrengthText();

        StickClashGameManager.Instance.SetCharacterLevelText();

        characterStrengthText.text = ConstDefine.DAME_GAME_TEXT + StickClashGameManager.Instance.cFigthGame.currentValueGame.ConvertValueOilToString();

        // On the last step only the step number shows; otherwise it shows e.g. "3/5".
        if (StickClashGameManager.Instance.cFigthGame.currentStep == StickClashGameManager.Instance.cFigthGame.amountStep)
        {
            stepGameText.text = ConstDefine.WEAPON_LEVEL + StickClashGameManager.Instance.cFigthGame.currentStep;
        }
        else
        {
            stepGameText.text = ConstDefine.WEAPON_LEVEL + StickClashGameManager.Instance.cFigthGame.currentStep + "/" + StickClashGameManager.Instance.cFigthGame.amountStep;
        }
    }

    void UpdatatEnemyInfoText()
    {
        enemyLevelText.text = ConstDefine.ENEMY_GAME_TEXT + StickClashGameManager.Instance.enemyFigthGame.currentValueGame.ConvertValueOilToString();

        // A single enemy state shows the step alone; more shows e.g. "4x2".
        if (StickClashGameManager.Instance.countNextStateEnemy == 1)
        {
            enemyStrengthText.text = ConstDefine.WEAPON_LEVEL + StickClashGameManager.Instance.enemyFigthGame.currentStep;
        }
        else
        {
            enemyStrengthText.text = ConstDefine.WEAPON_LEVEL + StickClashGameManager.Instance.enemyFigthGame.currentStep + "x" + StickClashGameManager.Instance.countNextStateEnemy;
        }
    }

    void UpdateUpgradeValueText()
    {
        upgradeValueText.text = ConstDefine.UPGRADE_VALUE_TEXT + StickClashGameManager.Instance.upgradeValue.ConvertValueOilToString();
    }

    void UpdateDameUpgradeNextValueText()
    {
        upgradeDameNextValueText.text = ConstDefine.UPGRADE_VALUE_REVIEW_TEXT + StickClashGameManager.Instance.upgradeValueNext.ConvertValueOilToString();
    }

    #endregion

    #region SetPosition

    /// <summary>
    /// change pos character and enemy when level up or retry
    /// </summary>
    void SetPosCharAndEnemyInfoUI()
    {
        StickClashGameManager.Instance.SetCharacterStrengthText();
        StickClashGameManager.Instance.SetEnemyStrengthText(StickClashGameManager.Instance.countNextStateEnemy);

        StickClashGameManager.Instance.SetCharacterLevelText();
        StickClashGameManager.Instance.SetEnemyLevelText();

        // Both panels move over 1 second. DOTween.KillAll in OnDisable can cut the move short.
        characterInfoObj.transform.DOLocalMoveY(StickClashGameManager.Instance.currPosYInfoChar, 1f);
        enemyInfoObj.transform.DOLocalMoveY(StickClashGameManager.Instance.currPosYInfoEnemy, 1f);
    }

    #endregion

    #region Click

    public void HomeBtnClick()
    {
        Admob.Instance.ShowInterstitial();

        // The level is stored in the model before "HomeGame" fires, so listeners read the current
        // level.
        StickClashGameManager.Instance.model.currentLevel = StickClashGameManager.Instance.level;
        EventManager.TriggerEvent("HomeGame");
    }

    void FightButtonClick()
    {
        SoundManager.Instance.PlaySoundClickButton();

        // The fight tutorial note is hidden only while the tutorial is still running.
        if (PlayerPrefs.GetInt(ConstDefine.KEY_TUTORIAL) == 0)
        {
            note[3].gameObject.SetActive(false);
        }

        StickClashGameManager.Instance.FightButtonClick();

        UpdateCharacterInfoText();

        playerFireSke.gameObject.SetActive(false);
        creepSke.gameObject.SetActive(false);

        // The creep skin is applied before the skin choices are copied into levelData and
        // characterData.
        StartCoroutine(SetCreepSkin(StickClashGameManager.Instance.creepSkinData.currentSkin));

        StickClashGameManager.Instance.levelData.currentSkin = StickClashGameManager.Instance.creepSkinData.currentSkin;

        StickClashGameManager.Instance.characterData.currentSkin = StickClashGameManager.Instance.characterSkinData.currentSkin;


    }

    void UpgradeButtonClick(bool isAds)
    {
        if (!isAds)
        {
            SoundManager.Instance.PlaySoundClickButton();

            // Nothing changes unless the coin check passes.
            if (StickClashGameManager.Instance.CheckCoinUpgrade())
            {
                handUpgrade.SetActive(false);
                handAttack.SetActive(true);

                // генерим значение 
                ChangeHealthBar();

                fightButton.gameObject.SetActive(true);

                StickClashGameManager.Instance.UpgradeButtonClick();

                // sửa movespeed sau mỗi lần ăn chỉ số
                StickClashGameManager.Instance.SetMoveSpeed();

                UpdateCharacterInfoText();

                Utils.HidePanel(upgradePanel, 0, Vector3.zero, 0);

                StickClashCharacterController.Instance.AnimationChar(CharacterState.IDLE, true);
            }
        }
        else
        {
            StickClashGameManager.Instance.admobResultRewardeAction = (success) =>
            {
                // When the gap to the next value reaches VALUE_UPGRADE, only the texts refresh and
                // the upgrade panel stays open.
                if (StickClashGameManager.Instance.upgradeValueNext - StickClashGameManager.Instance.upgradeValue >= ConstDefine.VALUE_UPGRADE)
                {
                    UpdateUpgradeValueText();
                    UpdateDameUpgradeNextValueText();
                    return;
                }

                ChangeHealthBar();

                Utils.HidePanel(upgradePanel, 0, Vector3.zero, 0);

                StickClashCharacterController.Instance.AnimationChar(CharacterState.IDLE, true);
            };

            // The callback is stored before the ad is requested, so it is in place by the time the
            // ad reports back.
            Admob.Instance.admobRewardeAction = StickClashGameManager.Instance.admobResultRewardeAction;
            Utils.ShowRewardedAd();

        }

    }

    #endregion

    #region UI Update

    void UpdateUpgradeWithCoinButton()
    {
    }

    #endregion

    #region State Game
    //result game
    void ShowResult()
    {
        resultPanel.SetActive(true);
    }

    /// <summary>
    /// isWin is set even when the level is not complete. The coin reward, event and resets happen
    /// only on completion.
    /// </summary>
    void SetWithNextLevel()
    {
        isWin = true;

        if (StickClashGameManager.Instance.isCompleteLevel)
        {
            // The int cast drops any fraction of rewardBossCoin.
            StickClashGameManager.Instance.model.GetAmountCoinFromInApp((int)StickClashGameManager.Instance.rewardBossCoin);

            AppsFlyer.sendEvent(FirebaseEvent.HIT_COMPLETE, new Dictionary<string, string>()
            {
                [ACTIVITY] = StickClashGameManager.Instance.level.ToString(),
            });

            // After a completed level, the weapon skin and upgrade step go back to 0 and the
            // character skin name is reset.
            StickClashGameManager.Instance.model.currWeaponSkin = 0;
            StickClashGameManager.Instance.model.upgradeWeaponStep = 0;

            StickClashGameManager.Instance.model.currSkinCharName = "Knight_1";
        }
    }

    #endregion

    #region Skin

    /// <summary>
    /// Only the two player effect skeletons are hidden when the skin id is already current.
    /// Otherwise, after a 1s pause, the skeleton is rebuilt and the choice is saved under the
    /// character's name.
    /// </summary>
    IEnumerator SetCharSkin(int skinId)
    {
        playerFireSke.gameObject.SetActive(false);
        playerIceSke.gameObject.SetActive(false);

        isWin = false;

        if (StickClashGameManager.Instance.characterSkinData.currentSkin != skinId)
        {
            yield return new WaitForSeconds(1f);

            StickClashGameManager.Instance.characterSkinData.currentSkin = skinId;

            CharacterData charData = StickClashGameManager.Instance.characterData;

            string charName = charData.nameChar.ToString() + "_" + skinId;

            PlayerPrefs.SetInt(charData.nameChar.ToString(), skinId);

            // Clear, then set the new asset, then Initialize(true). Skeleton only exists for the
            // new asset after Initialize, so SetSkin must come after it. The "name_id" skin must
            // exist in that data.
            StickClashGameManager.Instance.characterSke.Clear();
            StickClashGameManager.Instance.characterSke.skeletonDataAsset = StickClashGameManager.Instance.characterSkinDatasList[skinId].characterSkins[1].skeletonDataAsset;

            StickClashGameManager.Instance.characterSke.Initialize(true);
            StickClashGameManager.Instance.characterSke.Skeleton.SetSkin(charName);

            // The AnimationDefine fields are shared static names. They must be set before
            // AnimationChar reads them.
            AnimationDefine.ANIMATION_CHAR_IDLE = charData.nameAnimIdle[skinId];
            AnimationDefine.ANIMATION_CHAR = charData.nameAnimActive[skinId];

            StickClashCharacterController.Instance.AnimationChar(CharacterState.IDLE, true);
        }
    }

    /// <summary>
    /// Runs in full inside StartCoroutine because nothing yields before the end. So when called
    /// from FightButtonClick, levelData.currentSkin still holds the previous value here, since it
    /// is only overwritten after this call returns.
    /// </summary>
    IEnumerator SetCreepSkin(int skinId)
    {
        StickClashGameManager.Instance.enemySke.Clear();

        if (StickClashGameManager.Instance.levelData.currentSkin == 1)
        {
            bossSke.gameObject.SetActive(false);
        }

        // Skin id 1 maps to entry 0 and any other id maps to entry 1.
        if (skinId == 1)
        {
            StickClashGameManager.Instance.enemySke.skeletonDataAsset = StickClashGameManager.Instance.creepSkinDataList.enemyCreepSkins[0].skeletonDataAsset;

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-1/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-1/attack";
        }
        else
        {
            StickClashGameManager.Instance.enemySke.skeletonDataAsset = StickClashGameManager.Instance.creepSkinDataList.enemyCreepSkins[1].skeletonDataAsset;

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-2/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-2/attack";
        }

        StickClashGameManager.Instance.enemySke.Initialize(true);

        StickClashGameManager.Instance.enemySke.AnimationState.SetAnimation(0, AnimationDefine.ANIMATION_CREEP_IDLE, true);

        yield break;
    }

    /// <summary>
    /// Uses the same id mapping as SetCreepSkin, and also shows and loads the boss skeleton.
    /// </summary>
    IEnumerator SetBossSkin(int skinId)
    {
        StickClashGameManager.Instance.enemySke.Clear();

        bossSke.gameObject.SetActive(true);

        bossSke.Clear();

        if (skinId == 1)
        {
            StickClashGameManager.Instance.enemySke.skeletonDataAsset = StickClashGameManager.Instance.creepSkinDataList.enemyCreepSkins[0].skeletonDataAsset;

            bossSke.skeletonDataAsset = StickClashGameManager.Instance.bossSkinDataList.enemyBossSkins[0].skeletonDataAsset;

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-1/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-1/attack";

            AnimationDefine.ANIMATION_BOSS_IDLE = "Boss-1/idle";
            AnimationDefine.ANIMATION_BOSS = "Boss-1/attack";
        }
        else
        {
            StickClashGameManager.Instance.enemySke.skeletonDataAsset = StickClashGameManager.Instance.creepSkinDataList.enemyCreepSkins[1].skeletonDataAsset;

            bossSke.skeletonDataAsset = StickClashGameManager.Instance.bossSkinDataList.enemyBossSkins[1].skeletonDataAsset;

            AnimationDefine.ANIMATION_CREEP_IDLE = "Zombie-2/idle";
            AnimationDefine.ANIMATION_CREEP = "Zombie-2/attack";

            AnimationDefine.ANIMATION_BOSS_IDLE = "Boss-2/idle";
            AnimationDefine.ANIMATION_BOSS = "Boss-2/attack";
        }

        StickClashGameManager.Instance.enemySke.Initialize(true);

        StickClashGameManager.Instance.enemySke.AnimationState.SetAnimation(0, AnimationDefine.ANIMATION_CREEP_IDLE, true);

        bossSke.Initialize(true);

        bossSke.AnimationState.SetAnimation(0, AnimationDefine.ANIMATION_BOSS_IDLE, true);

        yield break;
    }

    #endregion

    #region healthBar

    /// <summary>
    /// Stores the player bar's full size and position as the baseline for both bars. This must run
    /// before any bar change, or the baseline is captured from an already-resized rect.
    /// </summary>
    void GetHealthBarInfo()
    {
        startPosHealthBarFill = playerHealthBarFillRect.anchoredPosition;
        sizeHealthBarFill = playerHealthBarFillRect.sizeDelta;
    }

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
        // Sizes the player bar to its share of upgradeValue + currentValueSpawn. With a 300 wide
        // bar, 30 upgrade and 70 spawn, the fill is 30%, the width 90 and the x shift -(300-90)/2
        // = -105. With a centred pivot that keeps the left edge in place. The total must be above
        // zero, since 0/0 gives NaN.
        ResetHealthBar();

        float totalHealth = StickClashGameManager.Instance.upgradeValue + StickClashGameManager.Instance.currentValueSpawn;

        percentFill = StickClashGameManager.Instance.upgradeValue * 100 / totalHealth;

        float changePlayerSizeWidth = percentFill * sizeHealthBarFill.x / 100;
        float changePlayerAnchoredPosX = startPosHealthBarFill.x - (sizeHealthBarFill.x - changePlayerSizeWidth) / 2;

        playerHealthBarFillRect.sizeDelta = new Vector2(changePlayerSizeWidth, sizeHealthBarFill.y);
        playerHealthBarFillRect.anchoredPosition = new Vector2(changePlayerAnchoredPosX, startPosHealthBarFill.y);

        StickClashGameManager.Instance.SetCharacterStrengthText();

        StartCoroutine(ChangePlayerHealthBar(2f));
    }

    /// <summary>
    /// Waits 0.2s, then grows the bar by one 60 unit step only when its width is exactly 50, 110,
    /// 170 or 230, capping at 290. Any other width, including one from ChangeHealthBar's
    /// percentage, is left unchanged. The x is set from the old width minus 10, not from the start
    /// position.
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
    /// A KEY_TUTORIAL value of 0 means the tutorial is still running. PlayerPrefs returns 0 when
    /// the key is missing. Levels 0 to 2 each show one note. Reaching level 3 or higher stores 1,
    /// so the notes never show again. note needs at least four entries, because FightButtonClick
    /// uses note[3].
    /// </summary>
    void CheckTutorial()
    {
        if (PlayerPrefs.GetInt(ConstDefine.KEY_TUTORIAL) != 0)
        {
            return;
        }

        if (StickClashGameManager.Instance.level == 0 || StickClashGameManager.Instance.level == 1)
        {
            note[StickClashGameManager.Instance.level].gameObject.SetActive(true);

            if (StickClashGameManager.Instance.level == 0)
            {
                note[1].gameObject.SetActive(false);
            }

            if (StickClashGameManager.Instance.level == 1)
            {
                note[0].gameObject.SetActive(false);
                note[2].gameObject.SetActive(false);
            }

            ArrowAnimation();
        }
        else if (StickClashGameManager.Instance.level == 2)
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
        // Level numbers wrap over the map list: level 7 with 5 prefabs gives index 2. An empty
        // listMapPrefab throws, because integer modulo by zero throws.
        int currentLevelIndex = StickClashGameManager.Instance.level % StickClashGameManager.Instance.listMapPrefab.Length;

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
        // Loops forever, bouncing 20 units left of the position read at call time. Each call
        // starts another tween, and in this class only DOTween.KillAll stops them.
        arrowNote.DOLocalMove(new Vector3(arrowNote.anchoredPosition.x - 20, arrowNote.anchoredPosition.y, 0), 0.35f).SetLoops(-1, LoopType.Yoyo);
    }
}
