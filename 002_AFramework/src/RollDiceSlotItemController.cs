/*
 * Drives one slot on a dice board. Init shows the icon for the reward type, looks up the first
 * locked weapon or skin to picture for skill and skin rewards, fills the value texts, hides the
 * rising value object, then applies the selection state. While rolling, UpdateItemRolling fires
 * the "Rolling" trigger as the character passes, and UpdateItemSelectedRolling sets the "Selected"
 * bool and, when selected, shows the value rising out of the slot. Init must run before the other
 * calls, because ShowRewardMove reads the stored rewardInfo.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RollDiceSlotItemController : MonoBehaviour
{
    private RewardInfo rewardInfo;

    [SerializeField]
    private Image startItemImage;

    [SerializeField]
    private GameObject rewardCoin;

    [SerializeField]
    private GameObject rewardHeath;

    [SerializeField]
    private GameObject rewardMaget;

    [SerializeField]
    private GameObject rewardSkin;

    [SerializeField]
    private GameObject rewardSword;

    [SerializeField]
    private TextMeshProUGUI rewardCoinValueText;

    [SerializeField]
    private TextMeshProUGUI rewardHeathValueText;

    [SerializeField]
    private TextMeshProUGUI rewardMagetValueText;

    [SerializeField]
    private Image rewardSkinIcon;

    [SerializeField]
    private Image rewardSwordIcon;

    [SerializeField]
    private GameObject rewardMoveObj;

    [SerializeField]
    private Image rewardMoveIcon;

    [SerializeField]
    private TextMeshProUGUI rewardMoveRewardValueText;

    [SerializeField]
    private Animator animator;

    /// <summary>
    /// Index into the weapon, premium skin or coin skin list; FindIndex gives -1 when every entry
    /// is already unlocked.
    /// </summary>
    private int idReward;

    private List<int> listIds;

    /// <summary>
    /// Shows the slot's reward: coins (a coin pack counts as coins), hearts and magnet time as
    /// texts, skins and swords as the icon of the one it offers, the first not owned yet.
    /// </summary>
    public void Init(bool isSelected, RewardInfo info)
    {
        rewardInfo = info;
        TypeItemDice type = info.typeItemReward;
        rewardCoin.SetActive(type == TypeItemDice.COIN || type == TypeItemDice.COINPACKCHEST);
        rewardHeath.SetActive(type == TypeItemDice.HEART);
        rewardMaget.SetActive(type == TypeItemDice.MAGNET);
        rewardSkin.SetActive(type == TypeItemDice.SKINCOIN || type == TypeItemDice.SKINPREMIUM);
        rewardSword.SetActive(type == TypeItemDice.SKILL);
        // Any type other than SKILL and SKINPREMIUM, coins and hearts included, takes
        // GetIdSkinCoin; that result is used only when the skin object is active. Example: coin
        // skins 0 and 1 unlocked and 2 locked give idReward 2.
        idReward = type == TypeItemDice.SKILL ? GetIdSword() : type == TypeItemDice.SKINPREMIUM ? GetIdSkinPremium() : GetIdSkinCoin();
        // A negative index means nothing is left to offer, so the icon keeps the sprite it already
        // had.
        if (idReward >= 0 && rewardSword.activeSelf)
        {
            rewardSwordIcon.sprite = GameExtensions.GetSkin().weapons[idReward].icon;
        }
        else if (idReward >= 0 && rewardSkin.activeSelf)
        {
            // The index is looked up in the same list it came from, premium or coin, or it would
            // point at the wrong skin.
            rewardSkinIcon.sprite = (type == TypeItemDice.SKINPREMIUM ? GameExtensions.GetSkin().premium : GameExtensions.GetSkin().coin)[idReward].icon;
        }
        rewardCoinValueText.text = DicePanel.ToKMB(info.valueReward);
        rewardHeathValueText.text = DicePanel.ToKMB(info.valueReward);
        // The magnet value is a number of seconds, so it is shown as minutes and seconds.
        rewardMagetValueText.text = formatToMMSS(info.valueReward);
        // Hidden here so only a selected slot shows the rising value.
        rewardMoveObj.SetActive(false);
        UpdateItemSelectedRolling(isSelected);
    }

    public void UpdateItemSelectedRolling(bool isSelected)
    {
        // Passing false does not hide rewardMoveObj; only Init hides it.
        animator.SetBool("Selected", isSelected);
        if (isSelected)
        {
            ShowRewardMove();
        }
    }

    /// <summary>
    /// The landed slot's reward value rises out of it.
    /// </summary>
    private void ShowRewardMove()
    {
        // Only magnet rewards use the time format; every other type, skins included, goes through
        // ToKMB.
        rewardMoveRewardValueText.text = rewardInfo.typeItemReward == TypeItemDice.MAGNET ? formatToMMSS(rewardInfo.valueReward) : DicePanel.ToKMB(rewardInfo.valueReward);
        rewardMoveObj.SetActive(true);
    }

    /// <summary>
    /// The character passes over this slot.
    /// </summary>
    public void UpdateItemRolling()
    {
        animator.SetTrigger("Rolling");
    }

    /// <summary>
    /// Seconds as minutes and seconds, 90 as "01:30".
    /// </summary>
    private string formatToMMSS(int _value)
    {
        // Minutes are not wrapped into hours, so 3600 seconds gives "60:00".
        return string.Format("{0:00}:{1:00}", _value / 60, _value % 60);
    }

    /// <summary>
    /// Returns -1 when every weapon is unlocked, which makes Init skip the sword icon.
    /// </summary>
    public int GetIdSword() { return GameExtensions.GetSkin().weapons.FindIndex(w => !w.isUnlocked); }

    public int GetIdSkinCoin() { return GameExtensions.GetSkin().coin.FindIndex(s => !s.IsUnlocked()); }

    public int GetIdSkinPremium() { return GameExtensions.GetSkin().premium.FindIndex(s => !s.IsUnlocked()); }
}
