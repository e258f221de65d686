using DG.Tweening;
using UnityEngine;

/// <summary>
/// Small helpers of the stick-clash screens: hiding a panel and asking for a rewarded ad.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Scales the panel to scale over time after delay, then deactivates it; with no time and no
    /// delay it is deactivated at once.
    /// </summary>
    public static void HidePanel(GameObject panel, float time, Vector3 scale, float delay)
    {
        if (time <= 0f && delay <= 0f)
        {
            panel.SetActive(false);
            return;
        }
        panel.transform.DOScale(scale, time).SetDelay(delay).OnComplete(() => panel.SetActive(false));
    }

    /// <summary>
    /// Shows a rewarded ad; Admob reports the result to its admobRewardeAction.
    /// </summary>
    public static void ShowRewardedAd()
    {
        ManagerAds.Instance.ShowRewardedAd();
    }
}
