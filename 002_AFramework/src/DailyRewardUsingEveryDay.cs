using UnityEngine;

/// <summary>
/// The notice shown when a daily reward is taken: ShowDailyReward(index) shows the notice object of
/// that index (0 for a plain claim, 2 for one doubled by a rewarded ad).
/// </summary>
public class DailyRewardUsingEveryDay : SingletonMonoBehaviour<DailyRewardUsingEveryDay>
{
    [SerializeField]
    private GameObject[] rewardNotices;

    public void ShowDailyReward(int index)
    {
        rewardNotices[index].SetActive(true);
    }
}
