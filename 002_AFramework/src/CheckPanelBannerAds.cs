/*
 * While this panel is active the bottom banner shows and the top one is hidden; on disable the
 * bottom hides and, if flagged, the top returns.
 */
using UnityEngine;

public class CheckPanelBannerAds : MonoBehaviour
{

    [SerializeField]
    private bool showTopAfterDisabled;

    void OnEnable()
    {
        ManagerAds.Instance.HideBanner(AdType.Top);
        ManagerAds.Instance.ShowBanner(AdType.Bottom);
    }

    private void OnDisable()
    {
        if (showTopAfterDisabled)
        {
            ManagerAds.Instance.ShowBanner(AdType.Top);
        }

        ManagerAds.Instance.HideBanner(AdType.Bottom);
    }
}
