/*
 * Fills one slot in a list of rewards earned by lap count. Init stores the reward and lap count,
 * shows the icon object that matches the reward type and hides the others, writes the formatted
 * value into each value text, and picks the button sprite by whether the reward was already
 * collected.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardLapsItemSlotController : MonoBehaviour
{
    /// <summary>
    /// Set by Init and kept in public fields, so the slot holds the reward and lap count it is
    /// showing.
    /// </summary>
    public RewardInfo rewardInfo;

    public int lapsRewardValue;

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

    /// <summary>
    /// Shows the reward given at lapsValue laps; a collected one has the gray button.
    /// </summary>
    public void Init(bool isCollected, RewardInfo info, int lapsValue)
    {
        rewardInfo = info;
        lapsRewardValue = lapsValue;
        TypeItemDice type = info.typeItemReward;
        // Each icon is toggled by its own comparison, so one icon shows for a listed type and none
        // for any other type; both skin kinds share one object.
        rewardCoin.SetActive(type == TypeItemDice.COIN);
        rewardMagnet.SetActive(type == TypeItemDice.MAGNET);
        rewardHeart.SetActive(type == TypeItemDice.HEART);
        rewardCoinPackChest.SetActive(type == TypeItemDice.COINPACKCHEST);
        rewardSkill.SetActive(type == TypeItemDice.SKILL);
        rewardSkin.SetActive(type == TypeItemDice.SKINCOIN || type == TypeItemDice.SKINPREMIUM);
        // Every value text is written whatever the type, all with the same value run through
        // DicePanel.ToKMB; skins have no value text.
        rewardCoinValueText.text = DicePanel.ToKMB(info.valueReward);
        rewardHeartValueText.text = DicePanel.ToKMB(info.valueReward);
        rewardMagnetValueText.text = DicePanel.ToKMB(info.valueReward);
        rewardCoinPackChestValueText.text = DicePanel.ToKMB(info.valueReward);
        // The lap count is shown as a plain number, without the ToKMB formatting used for reward
        // values.
        lapsValueText.text = lapsValue.ToString();
        buttonImage.sprite = isCollected ? buttonGraySprite : buttonYellowSprite;
    }
}
