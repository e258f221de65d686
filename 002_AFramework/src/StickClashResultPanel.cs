/*
 * Drives the end-of-level result panel for the stick clash mode. Each time the object is enabled,
 * it reads the game manager's win flag and current level, fills in the win or lose popup, picks a
 * character animation, skins the character and shows the chosen sword. The buttons wired in Start
 * close the panel through the UI manager, generate a level and show the base panel. The two ad
 * buttons first register a callback on the ads manager, and coins are granted only when that
 * callback reports success. The ad coin amount is computed when the panel is shown and kept in a
 * field that the ad callback reads later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Firebase.Analytics;
using MoreMountains.NiceVibrations;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class StickClashResultPanel : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI resultTitleText;
    [SerializeField] private Button noThanksButton;
    [SerializeField] private TextMeshProUGUI levelText;

    [Header("Win popup")] [SerializeField] private GameObject winPopup;
    [SerializeField] private GameObject coinAdsReward;
    [SerializeField] private TextMeshProUGUI coinAdsRewardValueText;

    [SerializeField] private Button getAdsRewardButton;
    /// <summary>
    /// Set by SetRewardAdsWin on each win display and read by the ad callback, so the coins granted
    /// match the number shown on screen.
    /// </summary>
    private int coinAdsRewardValue;

    [Header("Lose popup")] [SerializeField]
    private GameObject losePopup;

    [SerializeField] private Button replayButton;

    [SerializeField] private Button x2CoinRewardButton;
    [SerializeField] private TextMeshProUGUI currentCoinEarnStepValueText;
    [SerializeField] private TextMeshProUGUI xRewardCoinValueBtnText;
    [SerializeField] private GameObject iconCoinXReward;
    [SerializeField] private GameObject iconCoinRewardNormal;

    [Header("Fire/Ice animation")] [SerializeField]
    private SkeletonGraphic playerFireSke;

    [SerializeField] private SkeletonGraphic playerIceSke;
    [SerializeField] private GameObject fireHeadSkin25;

    [Header("Sword")] [SerializeField] private Image swordItem;
    [SerializeField] private Sprite[] swordSprites;
    [SerializeField] private CharacterStickClashAnimationController characterStickClashAnimationController;

    /// <summary>
    /// Read from PlayerPrefs on every show. A value of -1 skips the sword image update, and any
    /// other value is used as an index into swordSprites.
    /// </summary>
    private int swordID;


    /// <summary>
    /// Listeners are added once here, while ShowResult runs on every enable. Unity calls OnEnable
    /// before Start on the first activation, so the first result display happens before the buttons
    /// are wired.
    /// </summary>
    private void Start()
    {
        noThanksButton.onClick.AddListener(NoThankButtonClick);
        getAdsRewardButton.onClick.AddListener(GetAdsRewardButtonClick);
        replayButton.onClick.AddListener(ReplayButtonClick);
        x2CoinRewardButton.onClick.AddListener(x2RewardCoinButtonClick);
    }

    /// <summary>
    /// Runs each time the panel object is activated, so the result is rebuilt from the current
    /// manager state on every show.
    /// </summary>
    private void OnEnable()
    {
        ShowResult();
    }

    private void ShowResult()
    {
        // Stays hidden until the delayed coroutine turns it back on.
        noThanksButton.gameObject.SetActive(false);
        var level = GameStickClashManager.Instance.currentGameLevel;
        levelText.SetText(level.ToString());
        StickClashTriggerController.Instance.SetStatusCrowd(StickClashTriggerController.TypeStatusCrowd
            .Idle);
        if (GameStickClashManager.Instance.isWin)
        {
            SoundManager.Instance.PlaySound(SoundManager.CONGRATS);
            winPopup.SetActive(true);
            losePopup.SetActive(false);
            resultTitleText.SetText("LEVEL COMPLETE");
            // The "+step" text shows the coins the completed level earned.
            int stepCoin = GameStickClashManager.Instance.GetStepCoinByLevel(level);
            currentCoinEarnStepValueText.text = "+" + stepCoin;
            // The normal coin icon shows for levels 1 to 10 and is hidden above that, the same
            // limit the x2 reward callback applies before granting coins.
            if (level <= 10) iconCoinRewardNormal.SetActive(true);
            else iconCoinRewardNormal.SetActive(false);

            // Builds the indices 0 to 26 without 6, 16 and 19, which leaves 24 candidates.
            // Random.Range with int bounds excludes the upper bound, so animationIdx runs from 0
            // to 23 and is always a valid position.
            var availableAnimation = new List<int>();
            for (int i = 0; i < 27; i++)
            {
                if (i == 6 || i == 16 || i == 19) continue;
                availableAnimation.Add(i);
            }

            var animationIdx = Random.Range(0, availableAnimation.Count);
            // The value at the picked position is passed, not the position itself. Positions 0 to
            // 5 send 0 to 5, while position 6 sends 7.
            characterStickClashAnimationController.SetAnimationState(0, availableAnimation[animationIdx], true);

            SetRewardAdsWin();
            // On a win, as on a loss, the button appears about 1.5 s after enable: a 0.5 s tween
            // delay plus a 1 s coroutine wait.
            DOVirtual.DelayedCall(0.5f, () => StartCoroutine(DelayShowNoThanksButton()));
            // On levels 5, 15, 20 and 30, the chest panel opens 0.7 s after enable, before the No
            // Thanks button appears.
            if (level == 5 || level == 15 || level == 20 || level == 30)
            {
                DOVirtual.DelayedCall(0.7f, () =>
                {
                    StickClashUIManager.Instance.ShowUIView(ViewId.StickClashOpenChestPanel.ToString(), false, null,
                        false);
                });
            }
        }
        else
        {
            SoundManager.Instance.PlaySound(SoundManager.LOSE);
            losePopup.SetActive(true);
            winPopup.SetActive(false);
            resultTitleText.SetText("LEVEL FAILED");
            playerFireSke.gameObject.SetActive(true);
            // A timeScale of 0 holds the fire skeleton still on the lose popup, while the ice
            // skeleton and the head object are hidden.
            playerFireSke.timeScale = 0;
            playerIceSke.gameObject.SetActive(false);
            fireHeadSkin25.SetActive(false);
            DOVirtual.DelayedCall(0.5f, () => StartCoroutine(DelayShowNoThanksButton()));
        }

        // Runs on both branches, and the skin is applied only after the current frame ends.
        StartCoroutine(SetCharSkin(DataStickClashController.Instance().CurrentSkinIDAnimation));
        // The hat is attached only when a hat name is set, the controller reference exists, and
        // the controller has both a socket and a container.
        if (!string.IsNullOrEmpty(DataStickClashController.Instance().CurrentSkinHatOnAnimation) &&
            characterStickClashAnimationController)
        {
            if (characterStickClashAnimationController.skinHatSocket != null &&
                characterStickClashAnimationController.skinContainer)
            {
                HatStickClashController.instance.CurrentHatOn(characterStickClashAnimationController.skinHatSocket
                    .transform,
                    characterStickClashAnimationController.skinContainer, 0);
            }
        }

        swordID = PlayerPrefs.GetInt(Constants.KEY_CHOSEN_SWORD_SKIN, 0);
        // Apart from -1, any stored id must be a valid index into swordSprites.
        if (swordID != -1)
        {
            swordItem.sprite = swordSprites[swordID];
            swordItem.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 600);
            // Resizes the image to the sprite's native dimensions, replacing the size set just
            // above.
            swordItem.SetNativeSize();
        }
    }

    /// <summary>
    /// Started on this MonoBehaviour, so the wait ends without showing the button if the panel is
    /// deactivated first.
    /// </summary>
    IEnumerator DelayShowNoThanksButton()
    {
        yield return new WaitForSeconds(1f);
        noThanksButton.gameObject.SetActive(true);
    }

    private void SetRewardAdsWin()
    {
        coinAdsRewardValue = GetUnlockedSwordReward();
        coinAdsRewardValueText.SetText(coinAdsRewardValue.ToString());
    }

    private int GetUnlockedSwordReward()
    {
        // The loop index doubles as the sword id passed to GetUnlockSwordSkin, so the order of
        // this list must match the saved unlock slots.
        var allSwordsPrefabs = FirebaseDataManager.Instance.GetSwordPrefabs();
        var swordsUnlocked = 0;
        for (var i = 0; i < allSwordsPrefabs.Count; i++)
        {
            var sword = allSwordsPrefabs[i];
            var unlockType = (UnlockType)sword.unlockType;
            var unlocked = DataStickClashController.Instance().GetUnlockSwordSkin(i);
            // Only unlocked Coin and Ads swords count.
            if (unlockType != UnlockType.Coin && unlockType != UnlockType.Ads) continue;
            // A stored value of 1 counts as unlocked, and any other value is skipped.
            if (unlocked == 1)
            {
                swordsUnlocked++;
            }
        }

        // The reward is the level coins × that count × 0.1, truncated. For example, 200 coins with
        // 3 swords gives 60. With no qualifying swords it is 0.
        return (int)(GameStickClashManager.Instance.GetStepCoinByLevel(GameStickClashManager.Instance.currentGameLevel) *
                     swordsUnlocked * 0.1f);
    }

    private void GetAdsRewardButtonClick()
    {
        AnalyticManager.Instance.LogEvent(Constants.CLICK_GETADS_COIN_WIN_SC);
        AnalyticManager.Instance.StickClash_CoinADS_Show_Track();
        AnalyticManager.Instance.LogEvent(Constants.CLICK_ADS_BUTTON);
        // Assigns rather than adds the handler, so it replaces any earlier rewarded-ad callback,
        // including the one set by the x2 button.
        ManagerAds.Instance.admobRewardeAction = success =>
        {
            if (!success) return;
            DataStickClashController.Instance().GainCoin(coinAdsRewardValue);
            // Hiding this object marks the ad coins as taken, and NoThankButtonClick reports its
            // activeInHierarchy to analytics.
            coinAdsReward.SetActive(false);
        };
        Utils.ShowRewardedAd();
    }

    /// <summary>
    /// Follows the same path as No Thanks: hide the panel, generate a level, show the base panel,
    /// then deactivate this object.
    /// </summary>
    private void ReplayButtonClick()
    {
        AnalyticManager.Instance.StickClash_Replay_Track();
        MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        StickClashUIManager.Instance.HideUIView(ViewId.StickClashResultPanel.ToString());
        GameStickClashManager.Instance.GenerateLevel();
        StickClashUIManager.Instance.ShowUIView(ViewId.StickClashBasePanel.ToString(), false, null, true);
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Both branches run the same hide, generate, haptic and show sequence and log their own click
    /// event. Only a win also sets autoShowNextPopup before the panel is hidden.
    /// </summary>
    private void NoThankButtonClick()
    {
        if (GameStickClashManager.Instance.isWin)
        {
            AnalyticManager.Instance.LogEvent(Constants.CLICK_NO_THANK_WIN_SC);

            AnalyticManager.Instance.StickClash_NoThank_Track(
                coinAdsReward.gameObject.activeInHierarchy == false);
            PopupController.Instance.autoShowNextPopup = true;
            StickClashUIManager.Instance.HideUIView(ViewId.StickClashResultPanel.ToString());
            GameStickClashManager.Instance.GenerateLevel();
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            StickClashUIManager.Instance.ShowUIView(ViewId.StickClashBasePanel.ToString(), false, null, true);
        }
        else
        {
            AnalyticManager.Instance.LogEvent(Constants.CLICK_NO_THANK_LOSE_SC);

            AnalyticManager.Instance.StickClash_NoThank_Track(
                coinAdsReward.gameObject.activeInHierarchy == false);
            StickClashUIManager.Instance.HideUIView(ViewId.StickClashResultPanel.ToString());
            GameStickClashManager.Instance.GenerateLevel();
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            StickClashUIManager.Instance.ShowUIView(ViewId.StickClashBasePanel.ToString(), false, null, true);
        }

        gameObject.SetActive(false);
    }

    private void x2RewardCoinButtonClick()
    {
        // The level is read once at click time and captured for both the analytics and the coin
        // step: the completed level, as on the panel.
        int level = GameStickClashManager.Instance.currentGameLevel;
        AnalyticManager.Instance.LogEvent(Constants.CLICK_X2COIN_WIN_SC);
        AnalyticManager.Instance.StickClash_Win_x2Coin_ADS_Show_Track(level);
        AnalyticManager.Instance.LogEvent(Constants.CLICK_ADS_BUTTON);
        UnityAction callback = () =>
        {
            // The callback runs when the ad has rewarded, and the coins and navigation happen only
            // while the level is 10 or below.
            if (level <= 10)
            {
                GrantX2Reward();
            }

            // Grants the level's step coins once more, the same amount shown as "+step". For
            // example, at level 3 with a step of 50, the player gains 50 coins. It then moves to
            // the base panel and runs the ad and coin quest checks.
            void GrantX2Reward()
            {
                DataStickClashController.Instance()
                    .GainCoin(GameStickClashManager.Instance.GetStepCoinByLevel(level));
                StickClashUIManager.Instance.HideUIView(ViewId.StickClashResultPanel.ToString());
                GameStickClashManager.Instance.GenerateLevel();
                StickClashUIManager.Instance.ShowUIView(ViewId.StickClashBasePanel.ToString());
                AnalyticManager.Instance.LogEvent(Constants.WATCH_X2COIN_WIN_SC);
                DataStickClashController.Instance().CheckQuestComplete_ADS();
                DataStickClashController.Instance().CheckQuestComplete_CoinSC();
                AnalyticManager.Instance.StickClash_Win_x2Coin_Track(level);
                gameObject.SetActive(false);
                StickClashUIManager.Instance.HideUIView(ViewId.StickClashResultPanel.ToString());
                StickClashUIManager.Instance.ShowUIView(ViewId.StickClashBasePanel.ToString());
            }
        };
        // Wraps the callback so that a failed ad does nothing. Assigning it replaces any handler
        // left by GetAdsRewardButtonClick.
        ManagerAds.Instance.admobRewardeAction = success =>
        {
            if (success) callback.Invoke();
        };
        Utils.ShowRewardedAd();
    }

    /// <summary>
    /// Assigns the same skeleton data to both graphics, then waits for the end of the frame before
    /// Initialize(true) rebuilds the chosen graphic from that data. Id 0 uses the fire graphic with
    /// the skin "attack", 1 uses the ice graphic with "attack", and 24 uses both graphics with
    /// "present_Head_25". Any other id uses the ice graphic with "attack_" plus the id, so 7 gives
    /// "attack_7".
    /// </summary>
    IEnumerator SetCharSkin(int skinId)
    {
        // skinId is used directly as an index into characterList, so it must be within that list's
        // range.
        playerFireSke.skeletonDataAsset = playerIceSke.skeletonDataAsset =
            GameStickClashManager.Instance.characterList[skinId];
        yield return new WaitForEndOfFrame();
        if (skinId == 0)
        {
            playerFireSke.Initialize(true);
            playerFireSke.Skeleton.SetSkin("attack");
            // The setup pose and Apply put the new skin's attachments onto the skeleton now
            // instead of on the next animation update.
            playerFireSke.Skeleton.SetSlotsToSetupPose();
            playerFireSke.AnimationState.Apply(playerFireSke.Skeleton);
        }
        else if (skinId == 1)
        {
            playerIceSke.Initialize(true);
            playerIceSke.Skeleton.SetSkin("attack");
            playerIceSke.Skeleton.SetSlotsToSetupPose();
            playerIceSke.AnimationState.Apply(playerIceSke.Skeleton);
        }
        else if (skinId == 24)
        {
            playerFireSke.Initialize(true);
            playerFireSke.Skeleton.SetSkin("present_Head_25");
            playerFireSke.Skeleton.SetSlotsToSetupPose();
            playerFireSke.AnimationState.Apply(playerFireSke.Skeleton);

            playerIceSke.Initialize(true);
            playerIceSke.Skeleton.SetSkin("present_Head_25");
            playerIceSke.Skeleton.SetSlotsToSetupPose();
            playerIceSke.AnimationState.Apply(playerIceSke.Skeleton);
        }
        else
        {
            playerIceSke.Initialize(true);
            playerIceSke.Skeleton.SetSkin(string.Format("attack_{0}", skinId));
            playerIceSke.Skeleton.SetSlotsToSetupPose();
            playerIceSke.AnimationState.Apply(playerIceSke.Skeleton);
        }
    }
}
