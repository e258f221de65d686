using System;
using GoogleMobileAds.Api;

/// <summary>
/// Placeholder until the issue "Ads and purchases" lands ManagerAds: only what the home screen calls.
/// </summary>
public class ManagerAds : SingletonMonoBehaviour<ManagerAds>
{
    public void ShowReward(Action<bool> callback)
    {
        callback(!MobileAds.NoFill);
    }
}
