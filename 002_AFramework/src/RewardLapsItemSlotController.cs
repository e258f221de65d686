using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row on the laps reward screen. Each reward kind has its own GameObject; coin, heart, magnet
/// and coin pack chest also have a value text, while skill and skin have none.
/// </summary>
public class RewardLapsItemSlotController : MonoBehaviour
{
    public RewardInfo rewardInfo;

    public int lapsRewardValue;

    /// <summary>
    /// Both sprites are for the single buttonImage, and the slot has no other field for button
    /// state.
    /// </summary>
    [SerializeField]
    private Sprite buttonGraySprite;

    [SerializeField]
    private Sprite buttonYellowSprite;

    [SerializeField]
    private Image buttonImage;

    [SerializeField]
    private GameObject rewardCoin;

    [SerializeField]
    private GameObject rewardMagnet;

    [SerializeField]
    private GameObject rewardHeart;

    [SerializeField]
    private GameObject rewardCoinPackChest;

    [SerializeField]
    private GameObject rewardSkill;

    [SerializeField]
    private TextMeshProUGUI rewardCoinValueText;

    [SerializeField]
    private TextMeshProUGUI rewardHeartValueText;

    [SerializeField]
    private TextMeshProUGUI rewardMagnetValueText;

    [SerializeField]
    private TextMeshProUGUI rewardCoinPackChestValueText;

    [Header("Reward Skin")]
    [SerializeField]
    private GameObject rewardSkin;

    [SerializeField]
    private TextMeshProUGUI lapsValueText;

    public void Init(bool isCollected, RewardInfo info, int lapsValue) { }
}
