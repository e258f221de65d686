using UnityEngine;

/// <summary>
/// Holds per-object channel and reward settings, assigned through the Inspector.
/// </summary>
public class AdsDisplay : MonoBehaviour
{
    [SerializeField] private ChannelID channelID;
    [SerializeField] private RewardID rewardID;

    /// <summary>
    /// The ad button shows: its reward and channel are logged.
    /// </summary>
    private void OnEnable()
    {
        AnalyticsService.AdsDisplay(rewardID, channelID);
    }
}
