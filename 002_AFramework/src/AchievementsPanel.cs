/*
 * Runs the achievements panel. On enable it pairs each row controller with the achievement at the
 * same index, initialises it, and then moves rows whose reward is collected to the end of the
 * content list. Rows send collection requests back through the static Instance set in Awake.
 * PushAchievementCollection pays the reward, directly or after a successful rewarded ad, marks it
 * given and rebuilds every row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class AchievementsPanel : MonoBehaviour
{
    public static AchievementsPanel Instance;

    [SerializeField]
    private AchievementScriptableObject achievementScriptable;
    [SerializeField]
    private List<AchievementItemController> listAchievementItemControllers;
    [SerializeField]
    private GameObject contentObject;
    [SerializeField]
    private Button closePanelButton;
    [SerializeField, Header("=== Animation ===")]
    private Animator animator;

    public void ClosePanelAnim()
    {
        animator.SetTrigger("end_Show");
    }

    public void Awake()
    {
        Instance = this;
        closePanelButton.onClick.RemoveAllListeners();
        closePanelButton.onClick.AddListener(
            () =>
            {
                ClosePanelAnim();
            });
    }

    private void OnEnable()
    {
        SetAchievementItemSlot();
    }

    private void SetAchievementItemSlot()
    {
        // Row i shows achievement i, so the asset's list needs at least as many entries as there
        // are controllers; extra achievements get no row.
        for (int i = 0; i < listAchievementItemControllers.Count; i++)
        {
            AchievementInfo achievementInfo = achievementScriptable.listAchievementInfo[i];
            listAchievementItemControllers[i].Init(achievementInfo);
            LayoutRebuilder.ForceRebuildLayoutImmediate(listAchievementItemControllers[i].GetComponent<RectTransform>());

            if (achievementInfo.isCompleted == false)
            {
                achievementInfo.GetAchievementComplete();
            }
        }
        UpdateAchievementItemSlot();
    }

    private void UpdateAchievementItemSlot()
    {
        if (contentObject == null) return;
        Debug.Log("obj count : " + contentObject.transform.childCount);

        UpdateLayout();

        for (int i = 0; i < listAchievementItemControllers.Count; i++)
        {
            AchievementItemController achievementItemController = listAchievementItemControllers[i];
            if (achievementItemController.IsRewardCompleted() && achievementItemController.IsRewardCollected())
            {
               
                // Collected rows are sent to the last index in list order, so they sink to the
                // bottom and keep their relative order; e.g. with rows A, B, C and only A
                // collected, the order becomes B, C, A.
                achievementItemController.transform.SetSiblingIndex(contentObject.transform.childCount - 1);
            }
        }
    }

    private void ClosePanelButton() 
    {
        ClosePanelAnim();
    }

    /// <summary>
    /// Gives a completed achievement's reward once (doubled through a rewarded ad when the row
    /// asked for it), saves it as collected and refreshes the rows.
    /// </summary>
    public void PushAchievementCollection(AchievementInfo info)
    {
        // Returns early for an unfinished achievement or an already collected reward, so pressing
        // a button again cannot pay twice.
        if (!info.isCompleted || info.IsRewardCollected())
        {
            return;
        }
        if (info.ishaveAds)
        {
            // Only a successful ad pays x2RewardValue; on failure nothing is given and the info
            // stays uncollected, so the row keeps offering its buttons.
            ManagerAds.Instance.ShowReward(success =>
            {
                if (success)
                {
                    GiveReward(info, info.x2RewardValue);
                }
            });
        }
        else
        {
            GiveReward(info, info.rewardValue);
        }
    }

    private void GiveReward(AchievementInfo info, int value)
    {
        // Any reward type other than COIN or HEART is paid as magnets.
        if (info.rewardType == AchievementRewardType.COIN)
        {
            SaveData.Instance.AddedCoin(value, false);
        }
        else if (info.rewardType == AchievementRewardType.HEART)
        {
            SaveData.Instance.AddedHeart(value);
        }
        else
        {
            SaveData.Instance.AddedMagnet(value);
        }
        info.giveReward = true;
        // Rebuilding all rows after the info is marked redraws the collected row and sends it to
        // the bottom.
        SetAchievementItemSlot();
    }

    private void UpdateLayout()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(contentObject.GetComponent<RectTransform>());
    }

  

}
