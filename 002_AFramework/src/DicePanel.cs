/*
 * Runs a board game panel: each roll spends one stored die, moves the character that many slots
 * around the board one jump at a time, and offers the landed slot's reward. Passing the last slot
 * completes a lap, which can give a lap reward, opens a reward box and swaps the board for another
 * reward set. Dice count, current slot, laps, board index and the first-open flag are kept in
 * PlayerPrefs, so progress survives closing the panel. The isRolling flag runs from a roll's click
 * until the reward panel closes or the panel is disabled, blocking new rolls in between.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using GoogleMobileAds.Api;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DicePanel : MonoBehaviour
{
    /// <summary>
    /// Set when a move wraps from the last slot to slot 0, and read once the last jump lands to
    /// decide whether the lap sequence runs first.
    /// </summary>
    private bool isCompleteRound;

    /// <summary>
    /// Index of the slot the character stands on, from 0 to maxIndexMove - 1; it is stored in
    /// PlayerPrefs only when a roll lands.
    /// </summary>
    private int currentIndexMove;

    private int maxIndexMove;

    [SerializeField]
    private DiceRewardScriptableObject diceRewardDataScriptable;

    [SerializeField]
    private List<RollDiceSlotItemController> listRollDiceSlotItemControllers;

    /// <summary>
    /// Anchored positions of the slots, taken in the same order as the slot controllers so an index
    /// into one list matches the other.
    /// </summary>
    private List<Vector2> listRollDiceSlotItemAnchorPos;

    /// <summary>
    /// Indexes into the coin skin list, not the skin ids themselves; GiveReward takes the first of
    /// them.
    /// </summary>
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

    /// <summary>
    /// Jumps still to make in the current roll; Moving counts it down by one per jump.
    /// </summary>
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

    public RewardInfo[] lapsRewardInfo;

    [SerializeField]
    private SkeletonGraphic[] boxRewards;

    [SerializeField]
    private TextMeshProUGUI lapsProgressValueText;

    [SerializeField]
    private Image lapsProgressImage;

    /// <summary>
    /// Full width of the laps bar, read in Awake before anything resizes it, so later widths are
    /// fractions of it.
    /// </summary>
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

    public Ease easeJump;

    public Ease easeRotate;

    /// <summary>
    /// The board's reward set; slot i gives listRewardInfo[i], so each set needs at least as many
    /// entries as there are slots.
    /// </summary>
    private DiceRewardInfo currentDiceRewardInfo;

    private int nextDiceRewardIndex;

    [SerializeField]
    private GameObject fireWork;

    [SerializeField]
    private Animator animator;

    private string currentAnimationState;

    /// <summary>
    /// The dice prices and counts set remotely: the coin price of more dice, the dice it buys, the
    /// dice an ad gives and the dice given on the first open.
    /// </summary>
    [SerializeField]
    private DiceRemote diceRemote;

    /// <summary>
    /// The rows of the laps rewards, one per entry of lapsRewardInfo.
    /// </summary>
    [SerializeField]
    private List<RewardLapsItemSlotController> listRewardLapsItems;

    /// <summary>
    /// True from a roll's click until the reward panel closes or the panel is disabled.
    /// </summary>
    private bool isRolling;

    private const string DiceNumberKey = "DiceNumber";
    private const string DiceSlotKey = "DiceCurrentSlot";
    private const string DiceLapsKey = "DiceLaps";
    private const string DiceRewardIndexKey = "DiceRewardIndex";
    private const string DiceFirstOpenKey = "DiceFirstOpen";

    /// <summary>
    /// Reads and writes go straight to PlayerPrefs, so every change to the dice count is stored at
    /// once.
    /// </summary>
    private int DiceNumber
    {
        get => PlayerPrefs.GetInt(DiceNumberKey, 0);
        set => PlayerPrefs.SetInt(DiceNumberKey, value);
    }

    private int Laps
    {
        get => PlayerPrefs.GetInt(DiceLapsKey, 0);
        set => PlayerPrefs.SetInt(DiceLapsKey, value);
    }

    public void ClosePanelAnim()
    {
        animator.SetTrigger("Close");
    }

    private void Awake()
    {
        // The width is read before any call to UpdateLapValuePogress shrinks the bar.
        maxWidthProgressFill = lapsProgressImage.rectTransform.sizeDelta.x;
        rollButton.onClick.AddListener(RollButtonClick);
        getMoreDiceWithAdsButton.onClick.AddListener(GetMoreDiceWithAdsButtonClick);
        getMoreDiceWithCoinButton.onClick.AddListener(GetMoreDiceWithCoinButtonClick);
        closePanelButton.onClick.AddListener(ClosePanelAnim);
        rewardNormalButton.onClick.AddListener(RewardNormalButtonClick);
        rewardx2WithAdsButton.onClick.AddListener(RewardX2WithAdsButtonClick);
        noThanksButton.onClick.AddListener(NoThanksRewardButtonClick);
    }

    /// <summary>
    /// Runs on every opening, so the board, dice count and buttons are rebuilt from PlayerPrefs
    /// each time.
    /// </summary>
    private void OnEnable()
    {
        SetUpStart();
        HideBanner();
        // Runs after SetUpStart so the first-open dice are added to a count that is already shown.
        CheckFirstTimeOpenDice();
        // Runs last so the buttons reflect the dice given on the first opening.
        CheckButton();
        UpdateAvatar();
    }

    private void OnDisable()
    {
        // Kills a jump in flight so its OnComplete does not continue the chain. The slot is stored
        // only on landing, so the next opening resumes from the last landed slot, and the die
        // already spent is not returned.
        charImage.DOKill();
        isRolling = false;
        ManagerAds.Instance.checkShowBannerAd();
    }

    private void HideBanner()
    {
        ManagerAds.Instance.HideBanner(AdType.Bottom);
    }

    /// <summary>
    /// Order matters here: the board index and slot are read before SetDataForItem and before the
    /// character is placed, and the slot positions are gathered before one of them is used.
    /// </summary>
    private void SetUpStart()
    {
        maxIndexMove = listRollDiceSlotItemControllers.Count;
        currentIndexMove = PlayerPrefs.GetInt(DiceSlotKey, 0);
        nextDiceRewardIndex = PlayerPrefs.GetInt(DiceRewardIndexKey, 0);
        // The stored index is used as is, so it must still be within listDiceRewardInfo.
        currentDiceRewardInfo = diceRewardDataScriptable.listDiceRewardInfo[nextDiceRewardIndex];
        diceValueText.text = DiceNumber.ToString();
        coinGetMoreDiceWithCoinText.text = ToKMB(diceRemote.coinGetMoreDicePrice);
        diceGetWithCoinText.text = "+" + diceRemote.diceGetWithCoin;
        diceGetWithAdsText.text = "+" + diceRemote.diceGetWithAds;
        rewardDicePanel.SetActive(false);
        CheckSkinAvailable();
        CheckSkillAvailable();
        SetDataForItem();
        GetPosListRollDiceSlot();
        charImage.anchoredPosition = listRollDiceSlotItemAnchorPos[currentIndexMove];
        CheckShowShadow(true);
        UpdateLapValuePogress();
        CheckShowBoxRewardStart();
        UpdateRewardLapsItem();
    }

    /// <summary>
    /// The flag is set before the dice are added, so the gift is given once per saved game.
    /// </summary>
    private void CheckFirstTimeOpenDice()
    {
        if (PlayerPrefs.GetInt(DiceFirstOpenKey, 0) == 0)
        {
            PlayerPrefs.SetInt(DiceFirstOpenKey, 1);
            DiceNumber += diceRemote.diceNumberFirst;
            diceValueText.text = DiceNumber.ToString();
        }
    }

    private void GetPosListRollDiceSlot()
    {
        listRollDiceSlotItemAnchorPos = new List<Vector2>();
        foreach (RollDiceSlotItemController slot in listRollDiceSlotItemControllers)
        {
            listRollDiceSlotItemAnchorPos.Add(slot.GetComponent<RectTransform>().anchoredPosition);
        }
    }

    /// <summary>
    /// With dice left the roll button shows, without them the buttons that get more; coins buy
    /// only when there are enough.
    /// </summary>
    private void CheckButton()
    {
        bool hasDice = DiceNumber > 0;
        rollButton.gameObject.SetActive(hasDice);
        rollButton.interactable = !isRolling;
        getMoreDiceWithAdsButton.gameObject.SetActive(!hasDice);
        getMoreDiceWithCoinButton.gameObject.SetActive(!hasDice);
        getMoreDiceWithCoinButton.interactable = SaveData.Instance.Coin >= diceRemote.coinGetMoreDicePrice;
    }

    private void RollButtonClick()
    {
        // Guards against a second click during a roll and against a stale button with no dice.
        if (isRolling || DiceNumber <= 0)
        {
            return;
        }
        // The die is spent and stored before the animation starts.
        DiceNumber--;
        diceValueText.text = DiceNumber.ToString();
        isRolling = true;
        CheckButton();
        StartCoroutine(RollTheDice());
    }

    /// <summary>
    /// Dice are added only inside the ad callback, so a closed or failed ad gives nothing.
    /// </summary>
    private void GetMoreDiceWithAdsButtonClick()
    {
        ManagerAds.Instance.GetReward(() =>
        {
            DiceNumber += diceRemote.diceGetWithAds;
            diceValueText.text = DiceNumber.ToString();
            CheckButton();
        });
    }

    private void GetMoreDiceWithCoinButtonClick()
    {
        // Rechecked here because the button's interactable state is set only when CheckButton last
        // ran.
        if (SaveData.Instance.Coin < diceRemote.coinGetMoreDicePrice)
        {
            return;
        }
        // Spending is an AddedCoin call with a negative amount.
        SaveData.Instance.AddedCoin(-diceRemote.coinGetMoreDicePrice, false);
        DiceNumber += diceRemote.diceGetWithCoin;
        diceValueText.text = DiceNumber.ToString();
        CheckButton();
    }

    private void UpdateAvatar()
    {
        StartCoroutine(SetSkinSkeleton());
    }

    /// <summary>
    /// A frame after opening, the character stands in its idle pose.
    /// </summary>
    private IEnumerator SetSkinSkeleton()
    {
        yield return null;
        skeleton.Skeleton.SetSlotsToSetupPose();
        SetAnimation("idle", true);
    }

    /// <summary>
    /// The name is both the Spine animation to play on track 0 and the value stored in
    /// currentAnimationState.
    /// </summary>
    public void SetAnimation(string name, bool loop, Action _callBack = null)
    {
        currentAnimationState = name;
        TrackEntry entry = skeleton.AnimationState.SetAnimation(0, name, loop);
        // The callback, if any, runs through the track entry's Complete event.
        entry.Complete += trackEntry => _callBack?.Invoke();
    }

    public void SetAnimationDice(string name, bool loop, Action _callBack = null)
    {
        TrackEntry entry = skeletonDice.AnimationState.SetAnimation(0, name, loop);
        entry.Complete += trackEntry => _callBack?.Invoke();
    }

    /// <summary>
    /// The dice rolls for a second, shows the side thrown, then the character moves that many
    /// slots.
    /// </summary>
    private IEnumerator RollTheDice()
    {
        objNumberDice.SetActive(false);
        VFXGlow.SetActive(true);
        SetAnimationDice("roll", true);
        PlaySFX();
        yield return new WaitForSeconds(1f);
        diceSideThrown = GeDiceSideThrown();
        // The dice skeleton has one animation per face, named "1" to "6".
        SetAnimationDice(diceSideThrown.ToString(), false);
        objNumberDice.SetActive(true);
        VFXGlow.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        isCompleteRound = false;
        // The start slot loses its selected look before the first jump.
        listRollDiceSlotItemControllers[currentIndexMove].UpdateItemSelectedRolling(false);
        Moving();
    }

    /// <summary>
    /// A new board from the reward data, another one than the current when there are several.
    /// </summary>
    private int GetNewDiceRewardIndex()
    {
        // Example with 4 boards and board 2 current: Range gives 0 to 2 because its int maximum is
        // exclusive, and 2 is shifted to 3, so the result is 0, 1 or 3 and never 2.
        int count = diceRewardDataScriptable.listDiceRewardInfo.Count;
        int index = UnityEngine.Random.Range(0, count - 1);
        return index >= nextDiceRewardIndex && count > 1 ? index + 1 : index;
    }

    private int GeDiceSideThrown()
    {
        // Int Range excludes its maximum, so the side is 1 to 6.
        randomDiceSide = UnityEngine.Random.Range(1, 7);
        return randomDiceSide;
    }

    /// <summary>
    /// One jump to the next slot; passing the last slot completes a round. After the last jump the
    /// landed slot's reward is shown, after a round's laps rewards.
    /// </summary>
    private void Moving()
    {
        // Each call is one jump; the tween's OnComplete calls Moving again until the count reaches
        // 0, so jumps run one after another.
        diceSideThrown--;
        currentIndexMove++;
        // Example with 12 slots, standing on 10 and throwing 3: jumps land on 11, 0 (lap complete)
        // and 1, and the roll ends on slot 1 with isCompleteRound true.
        if (currentIndexMove >= maxIndexMove)
        {
            currentIndexMove = 0;
            isCompleteRound = true;
        }
        Vector2 target = listRollDiceSlotItemAnchorPos[currentIndexMove];
        // Called before the tween, so the comparison is against the slot the character is leaving.
        CheckFlipSkeleton(target.x);
        CheckShowShadow(false);
        SetAnimation("jump", false);
        PlaySFX();
        charImage.DOAnchorPos(target, 0.3f).SetEase(easeJump).OnComplete(() =>
        {
            CheckShowShadow(true);
            listRollDiceSlotItemControllers[currentIndexMove].UpdateItemRolling();
            if (diceSideThrown > 0)
            {
                Moving();
                return;
            }
            // Only the landing slot is stored, never the slots passed.
            PlayerPrefs.SetInt(DiceSlotKey, currentIndexMove);
            SetAnimation("idle", true);
            // Taken before WaitCompleteRound swaps the board, so a roll that completes a lap still
            // pays from the board it landed on.
            rewardInfo = currentDiceRewardInfo.listRewardInfo[currentIndexMove];
            listRollDiceSlotItemControllers[currentIndexMove].UpdateItemSelectedRolling(true);
            if (isCompleteRound)
            {
                StartCoroutine(WaitCompleteRound());
            }
            else
            {
                ShowRewardPanel();
            }
        });
    }

    public void PlaySFX()
    {
        SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_SPINER_0108, 0f);
    }

    private void CheckShowShadow(bool _value)
    {
        shadow.SetActive(_value);
    }

    /// <summary>
    /// The character faces the way it jumps.
    /// </summary>
    private void CheckFlipSkeleton(float posX)
    {
        skeleton.Skeleton.ScaleX = posX < charImage.anchoredPosition.x ? -1f : 1f;
    }

    /// <summary>
    /// A round is done: it counts as a lap, the lap's reward is given, fireworks play, the board
    /// gets new rewards, then the landed slot's reward shows.
    /// </summary>
    private IEnumerator WaitCompleteRound()
    {
        // Laps goes on counting past the number of lap rewards; the methods below clamp or check
        // it against that number.
        Laps++;
        CheckRewardLaps();
        UpdateLapValuePogress();
        CheckShowBoxReward();
        UpdateRewardLapsItem();
        fireWork.SetActive(true);
        yield return new WaitForSeconds(1f);
        fireWork.SetActive(false);
        // The new board is stored at once, but the slots show it only when CloseRewardPanel calls
        // SetDataForItem.
        nextDiceRewardIndex = GetNewDiceRewardIndex();
        PlayerPrefs.SetInt(DiceRewardIndexKey, nextDiceRewardIndex);
        currentDiceRewardInfo = diceRewardDataScriptable.listDiceRewardInfo[nextDiceRewardIndex];
        ShowRewardPanel();
    }

    /// <summary>
    /// Marks the current slot and gives each slot its reward from the current board.
    /// </summary>
    private void SetDataForItem()
    {
        for (int i = 0; i < listRollDiceSlotItemControllers.Count; i++)
        {
            listRollDiceSlotItemControllers[i].Init(i == currentIndexMove, currentDiceRewardInfo.listRewardInfo[i]);
        }
    }

    /// <summary>
    /// The coin skins not owned yet, the first of which a coin-skin reward gives.
    /// </summary>
    private void CheckSkinAvailable()
    {
        List<ThemeSkinData> coin = GameExtensions.GetSkin().coin;
        listIdSkinDefaultAvailable = Enumerable.Range(0, coin.Count).Where(i => !coin[i].IsUnlocked()).ToList();
    }

    /// <summary>
    /// The swords not owned yet, the first of which a sword reward gives.
    /// </summary>
    private void CheckSkillAvailable()
    {
        List<ThemeWeaponData> weapons = GameExtensions.GetSkin().weapons;
        listIdSkillAvailable = Enumerable.Range(0, weapons.Count).Where(i => !weapons[i].isUnlocked).ToList();
    }

    /// <summary>
    /// Laps done out of the laps that have a reward, as text and as the bar's width.
    /// </summary>
    private void UpdateLapValuePogress()
    {
        // Example with 5 lap rewards and a full width of 300: 2 laps give "2/5" and a width of
        // 120; 7 laps are clamped to 5, giving "5/5" and the full width.
        int laps = Mathf.Min(Laps, lapsRewardInfo.Length);
        lapsProgressValueText.text = laps + "/" + lapsRewardInfo.Length;
        Vector2 size = lapsProgressImage.rectTransform.sizeDelta;
        lapsProgressImage.rectTransform.sizeDelta = new Vector2(maxWidthProgressFill * laps / lapsRewardInfo.Length, size.y);
    }

    private void CheckShowBoxRewardStart()
    {
        for (int i = 0; i < boxRewards.Length; i++)
        {
            // Boxes for laps already done show open; the rest stay closed.
            boxRewards[i].AnimationState.SetAnimation(0, Laps > i ? "open_idle" : "idle", true);
        }
    }

    private void CheckShowBoxReward()
    {
        // Laps is at least 1 here because it was just increased, so Laps - 1 is the box for the
        // lap just done.
        if (Laps <= boxRewards.Length)
        {
            boxRewards[Laps - 1].AnimationState.SetAnimation(0, "open", false);
        }
    }

    private void UpdateRewardLapsItem()
    {
        for (int i = 0; i < listRewardLapsItems.Count; i++)
        {
            // Rows for laps already done are marked done; the row number shown is counted from 1.
            // There must be no more rows than lap rewards.
            listRewardLapsItems[i].Init(Laps > i, lapsRewardInfo[i], i + 1);
        }
    }

    /// <summary>
    /// The first premium skin not owned yet, or -1.
    /// </summary>
    private int GetIdSkinPremium()
    {
        return GameExtensions.GetSkin().premium.FindIndex(s => !s.IsUnlocked());
    }

    private int GetIdSword()
    {
        // The first not-owned sword index, or -1 when every sword is owned.
        return listIdSkillAvailable.DefaultIfEmpty(-1).First();
    }

    /// <summary>
    /// The lap just done gives its reward, when lapsRewardInfo has one for it.
    /// </summary>
    private void CheckRewardLaps()
    {
        if (Laps <= lapsRewardInfo.Length)
        {
            // Lap rewards are given once, with no ad doubling.
            GiveReward(lapsRewardInfo[Laps - 1], 1);
        }
    }

    private void ShowRewardPanel()
    {
        TypeItemDice type = rewardInfo.typeItemReward;
        // Only one of these objects shows for a given type; the value texts below are all filled
        // in either way.
        rewardCoinObj.SetActive(type == TypeItemDice.COIN || type == TypeItemDice.COINPACKCHEST);
        rewardHeartObj.SetActive(type == TypeItemDice.HEART);
        rewardMagnetObj.SetActive(type == TypeItemDice.MAGNET);
        rewardSkinObj.SetActive(type == TypeItemDice.SKINCOIN || type == TypeItemDice.SKINPREMIUM);
        rewardSwordObj.SetActive(type == TypeItemDice.SKILL);
        rewardCoinValueText.text = ToKMB(rewardInfo.valueReward);
        rewardHeartValueText.text = ToKMB(rewardInfo.valueReward);
        rewardMagnetValueText.text = ToKMB(rewardInfo.valueReward);
        rewardX2ValueText.text = ToKMB(rewardInfo.valueReward * 2);
        // No Thanks stays hidden until ShowNoThanks shows it two seconds later.
        noThanksButton.gameObject.SetActive(false);
        rewardDicePanel.SetActive(true);
        StartCoroutine(ShowNoThanks());
    }

    private IEnumerator ShowNoThanks()
    {
        yield return new WaitForSeconds(2f);
        noThanksButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Coins (a coin pack too), hearts and magnets are given times over; a skin or sword, the first
    /// not owned yet of its kind (the one its slot shows), is unlocked as the shop's select does.
    /// </summary>
    private void GiveReward(RewardInfo info, int times)
    {
        // Times multiplies only coins, hearts and magnets; a skin or sword is unlocked once
        // however many times it is given.
        TypeItemDice type = info.typeItemReward;
        if (type == TypeItemDice.COIN || type == TypeItemDice.COINPACKCHEST)
        {
            SaveData.Instance.AddedCoin(info.valueReward * times, false);
        }
        else if (type == TypeItemDice.HEART)
        {
            SaveData.Instance.AddedHeart(info.valueReward * times);
        }
        else if (type == TypeItemDice.MAGNET)
        {
            SaveData.Instance.AddedMagnet(info.valueReward * times);
        }
        else if (type == TypeItemDice.SKILL && GetIdSword() >= 0)
        {
            ThemeWeaponData sword = GameExtensions.GetSkin().weapons[GetIdSword()];
            sword.isUnlocked = true;
            AchievementInfo.Unlock(TypeAchievement.UnlockSword, sword.fireName);
        }
        else if (type != TypeItemDice.SKILL)
        {
            // Every remaining type ends here; only SKINPREMIUM uses the premium list, all others
            // take the first not-owned coin skin. With nothing left, id is -1 and nothing is
            // given.
            int id = type == TypeItemDice.SKINPREMIUM ? GetIdSkinPremium() : listIdSkinDefaultAvailable.DefaultIfEmpty(-1).First();
            ThemeSkinData skin = id < 0 ? null : (type == TypeItemDice.SKINPREMIUM ? GameExtensions.GetSkin().premium : GameExtensions.GetSkin().coin)[id];
            if (skin != null)
            {
                skin.isUnlocked = true;
                GameData.SetDataBool(skin.themeName, true);
                AchievementInfo.Unlock(TypeAchievement.UnlockSkin, skin.selectName);
            }
        }
        // Rebuilt so the next skin or sword reward takes the next one not owned.
        CheckSkinAvailable();
        CheckSkillAvailable();
    }

    /// <summary>
    /// Ends the roll: new rolls are allowed again, and the slots are refilled, showing the new
    /// board after a completed lap.
    /// </summary>
    private void CloseRewardPanel()
    {
        rewardDicePanel.SetActive(false);
        isRolling = false;
        SetDataForItem();
        CheckButton();
    }

    private void NoThanksRewardButtonClick()
    {
        CloseRewardPanel();
    }

    private void RewardNormalButtonClick()
    {
        GiveReward(rewardInfo, 1);
        CloseRewardPanel();
    }

    private void RewardX2WithAdsButtonClick()
    {
        // The doubled reward is given and the panel closed only inside the ad callback; otherwise
        // the panel stays open for another choice.
        ManagerAds.Instance.GetReward(() =>
        {
            GiveReward(rewardInfo, 2);
            CloseRewardPanel();
        });
    }

    /// <summary>
    /// Takes a float, so callers pass an int count through an implicit widening conversion. Shows
    /// thousands, millions and billions with one decimal at most: 1500 as 1.5K, 2000000 as 2M.
    /// </summary>
    public static string ToKMB(float value)
    {
        // Example: 2500000 passes the million check and becomes 2.5 followed by M; 999 reaches the
        // last line as 999.
        if (value >= 1000000000f)
        {
            return (value / 1000000000f).ToString("0.#") + "B";
        }
        if (value >= 1000000f)
        {
            return (value / 1000000f).ToString("0.#") + "M";
        }
        if (value >= 1000f)
        {
            return (value / 1000f).ToString("0.#") + "K";
        }
        return value.ToString("0");
    }

    /// <summary>
    /// Deactivating runs OnDisable, which stops any jump and restores the banner.
    /// </summary>
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }
}
