using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using GoogleMobileAds.Api;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Extra laps, rolls and doubled rewards come from coins or ads, so the ad and coin buttons are
/// declared here beside the roll button.
/// </summary>
public class DicePanel : MonoBehaviour
{
    private bool isCompleteRound;

    private int currentIndexMove;

    private int maxIndexMove;

    [SerializeField]
    private DiceRewardScriptableObject diceRewardDataScriptable;

    [SerializeField]
    private List<RollDiceSlotItemController> listRollDiceSlotItemControllers;

    /// <summary>
    /// This list has no SerializeField attribute, so Unity never fills it from the Inspector and it
    /// starts as null.
    /// </summary>
    private List<Vector2> listRollDiceSlotItemAnchorPos;

    private List<int> listIdSkinDefaultAvailable;

    private List<int> listIdSkillAvailable;

    [SerializeField]
    private Button rollButton;

    [SerializeField]
    private TextMeshProUGUI diceValueText;

    [SerializeField]
    private Button getMoreDiceWithAdsButton;

    [SerializeField]
    private Button getMoreDiceWithCoinButton;

    [SerializeField]
    private Button closePanelButton;

    [SerializeField]
    private TextMeshProUGUI coinGetMoreDiceWithCoinText;

    [SerializeField]
    private TextMeshProUGUI diceGetWithCoinText;

    [SerializeField]
    private TextMeshProUGUI diceGetWithAdsText;

    [SerializeField]
    private SkeletonGraphic skeletonDice;

    [SerializeField]
    private GameObject objNumberDice;

    [SerializeField]
    private GameObject VFXGlow;

    private int diceSideThrown;

    private int randomDiceSide;

    [SerializeField]
    private RectTransform charImage;

    [SerializeField]
    private SkeletonGraphic skeleton;

    [SerializeField]
    private GameObject headFire;

    [SerializeField]
    private GameObject shadow;

    /// <summary>
    /// Being public, this array is serialized by Unity and can be set in the Inspector like the
    /// SerializeField fields.
    /// </summary>
    public RewardInfo[] lapsRewardInfo;

    [SerializeField]
    private SkeletonGraphic[] boxRewards;

    [SerializeField]
    private TextMeshProUGUI lapsProgressValueText;

    [SerializeField]
    private Image lapsProgressImage;

    private float maxWidthProgressFill;

    public RewardInfo rewardInfo;

    [SerializeField]
    private GameObject rewardDicePanel;

    [SerializeField]
    private Button rewardNormalButton;

    [SerializeField]
    private Button rewardx2WithAdsButton;

    [SerializeField]
    private Button noThanksButton;

    [SerializeField]
    private GameObject rewardCoinObj;

    [SerializeField]
    private GameObject rewardHeartObj;

    [SerializeField]
    private GameObject rewardMagnetObj;

    [SerializeField]
    private GameObject rewardSkinObj;

    [SerializeField]
    private GameObject rewardSwordObj;

    [SerializeField]
    private TextMeshProUGUI rewardCoinValueText;

    [SerializeField]
    private TextMeshProUGUI rewardHeartValueText;

    [SerializeField]
    private TextMeshProUGUI rewardMagnetValueText;

    [SerializeField]
    private TextMeshProUGUI rewardX2ValueText;

    [SerializeField]
    private Image itemIconButtonX2Image;

    [SerializeField]
    private Image charIconRewardImage;

    [SerializeField]
    private Image swordIconRewardImage;

    /// <summary>
    /// Public DOTween ease types, serialized so they can be tuned in the Inspector without code
    /// changes.
    /// </summary>
    public Ease easeJump;

    public Ease easeRotate;

    private DiceRewardInfo currentDiceRewardInfo;

    private int nextDiceRewardIndex;

    [SerializeField]
    private GameObject fireWork;

    [SerializeField]
    private Animator animator;

    private string currentAnimationState;

    public void ClosePanelAnim()
    {
    }

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void HideBanner()
    {
    }

    private void SetUpStart()
    {
    }

    private void CheckFirstTimeOpenDice()
    {
    }

    private void GetPosListRollDiceSlot()
    {
    }

    private void CheckButton()
    {
    }

    private void RollButtonClick()
    {
    }

    private void GetMoreDiceWithAdsButtonClick()
    {
    }

    private void GetMoreDiceWithCoinButtonClick()
    {
    }

    private void UpdateAvatar()
    {
    }

    private IEnumerator SetSkinSkeleton()
    {
        return null;
    }

    /// <summary>
    /// The callback is optional; callers that omit it pass null.
    /// </summary>
    public void SetAnimation(string name, bool loop, Action _callBack = null)
    {
    }

    /// <summary>
    /// Same signature as SetAnimation, so callers can pass the same name, loop flag and optional
    /// callback.
    /// </summary>
    public void SetAnimationDice(string name, bool loop, Action _callBack = null)
    {
    }

    private IEnumerator RollTheDice()
    {
        return null;
    }

    private int GetNewDiceRewardIndex()
    {
        return default(int);
    }

    private int GeDiceSideThrown()
    {
        return default(int);
    }

    private void Moving()
    {
    }

    public void PlaySFX()
    {
    }

    private void CheckShowShadow(bool _value)
    {
    }

    private void CheckFlipSkeleton(float posX)
    {
    }

    private IEnumerator WaitCompleteRound()
    {
        return null;
    }

    private void SetDataForItem()
    {
    }

    private void CheckSkinAvailable()
    {
    }

    private void CheckSkillAvailable()
    {
    }

    private void UpdateLapValuePogress()
    {
    }

    private void CheckShowBoxRewardStart()
    {
    }

    private void CheckShowBoxReward()
    {
    }

    private void UpdateRewardLapsItem()
    {
    }

    private int GetIdSkinPremium()
    {
        return default(int);
    }

    private int GetIdSword()
    {
        return default(int);
    }

    private void CheckRewardLaps()
    {
    }

    private void ShowRewardPanel()
    {
    }

    private IEnumerator ShowNoThanks()
    {
        return null;
    }

    private void NoThanksRewardButtonClick()
    {
    }

    private void RewardNormalButtonClick()
    {
    }

    private void RewardX2WithAdsButtonClick()
    {
    }

    /// <summary>
    /// Takes a float, so callers pass an int count through an implicit widening conversion.
    /// </summary>
    public string ToKMB(float num)
    {
        return null;
    }

    public void ClosePanel()
    {
    }
}
