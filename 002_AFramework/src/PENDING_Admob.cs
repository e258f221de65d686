using System;
using UnityEngine;

// Placeholder until issue 3 (Ads and purchases) lands Admob: only the members the stick-clash
// mode calls.
public class Admob : SingletonMonoBehaviour<Admob>
{
    public Action<bool> admobRewardeAction;

    public void ShowInterstitial()
    {
    }

    public void ShowRewardedAd()
    {
        admobRewardeAction?.Invoke(true);
    }
}
