using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot on the dice board. Unlike the laps slot, skin and sword rewards show Image icons
/// instead of value texts.
/// </summary>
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

    /// <summary>
    /// The move object, icon and value text make up a reward display kept apart from the per-kind
    /// objects above.
    /// </summary>
    [SerializeField]
    private GameObject rewardMoveObj;

    [SerializeField]
    private Image rewardMoveIcon;

    [SerializeField]
    private TextMeshProUGUI rewardMoveRewardValueText;

    [SerializeField]
    private Animator animator;

    private int idReward;

    private List<int> listIds;

    public void Init(bool isSelected, RewardInfo info) { }

    /// <summary>
    /// Selection while rolling arrives as a plain flag, with the Animator as the slot's only
    /// animation field.
    /// </summary>
    public void UpdateItemSelectedRolling(bool isSelected) { }

    private void ShowRewardMove() { }

    public void UpdateItemRolling() { }

    private string formatToMMSS(int _value) { return null; }

    public int GetIdSword() { return 0; }

    public int GetIdSkinCoin() { return 0; }

    public int GetIdSkinPremium() { return 0; }

    public string ToKMB(float num) { return null; }
}
