using UnityEngine;

/// <summary>
/// Holds per-object channel and reward settings, assigned through the Inspector.
/// </summary>
public class AdsDisplay : MonoBehaviour
{
    [SerializeField] private ChannelID channelID;
    [SerializeField] private RewardID rewardID;
}
