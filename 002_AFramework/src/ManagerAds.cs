using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The game's ad manager: rewarded, interstitial and banner ads through Google Mobile Ads, with the
/// ids and switches of apiInfor. Every ad call of the game comes here. A reward is granted only
/// when the ad reports it; interstitials and banners are left out once ads are removed
/// ("AdShow" 0).
/// </summary>
public class ManagerAds : SingletonMonoBehaviour<ManagerAds>
{
    [SerializeField]
    private ApiInfor apiInfor;

    /// <summary>
    /// Height of the bottom banner on screen, 0 while it does not show; UI moves out of its way.
    /// </summary>
    public float bannerHeight;

    public bool isBannerAutoShow;

    /// <summary>
    /// What ShowRewardedAd() reports to: true when the reward was earned.
    /// </summary>
    public Action<bool> admobRewardeAction;

    private RewardedAd rewardedAd;

    private InterstitialAd interstitialAd;

    private float nextInterstitialTime;

    private readonly BannerView[] banners = new BannerView[2];

    private void Start()
    {
        MobileAds.Initialize(initStatus =>
        {
            LoadRewardedAd();
            LoadInterstitialAd();
        });
    }

    private bool AdsRemoved()
    {
        return PlayerPrefs.GetInt("AdShow", 1) == 0;
    }

    private void LoadRewardedAd()
    {
        RewardedAd.Load(apiInfor.RewardId, new AdRequest(), (ad, error) =>
        {
            if (error != null)
            {
                Debug.LogFormat("[Ads] Rewarded ad failed to load (reason: {0})", error.GetMessage());
                return;
            }
            rewardedAd = ad;
        });
    }

    private void LoadInterstitialAd()
    {
        InterstitialAd.Load(apiInfor.InterstitialId, new AdRequest(), (ad, error) =>
        {
            if (error != null)
            {
                Debug.LogFormat("[Ads] Interstitial ad failed to load (reason: {0})", error.GetMessage());
                return;
            }
            interstitialAd = ad;
        });
    }

    /// <summary>
    /// Shows a rewarded ad; onResult gets true only when the ad reported the reward, false when
    /// there is no ad, it failed or it was closed early.
    /// </summary>
    public void ShowReward(Action<bool> onResult)
    {
        if (!apiInfor.IsUseReward || rewardedAd == null || !rewardedAd.CanShowAd())
        {
            Debug.Log("[Ads] No rewarded ad to show");
            LoadRewardedAd();
            onResult?.Invoke(false);
            return;
        }
        RewardedAd ad = rewardedAd;
        rewardedAd = null;
        bool earned = false;
        ad.OnAdFullScreenContentOpened += (sender, args) => AnalyticsService.RewardVideoImpression();
        ad.OnAdFullScreenContentClosed += (sender, args) =>
        {
            LoadRewardedAd();
            onResult?.Invoke(earned);
        };
        ad.OnAdFullScreenContentFailed += (sender, args) =>
        {
            LoadRewardedAd();
            onResult?.Invoke(false);
        };
        ad.Show(reward => earned = true);
    }

    public void ShowRewardedAds(Action<bool> onSuccess, Action<bool> onFail)
    {
        ShowReward(success => (success ? onSuccess : onFail)?.Invoke(success));
    }

    public void ShowRewardedAd(Action onReward, string placement)
    {
        ShowReward(success =>
        {
            if (success)
            {
                onReward?.Invoke();
            }
        });
    }

    public void ShowRewardedAd()
    {
        ShowReward(admobRewardeAction);
    }

    public void GetReward(Action onReward)
    {
        ShowRewardedAd(onReward, "");
    }

    /// <summary>
    /// Shows an interstitial, at most one per apiInfor.InterstitialInterval seconds.
    /// </summary>
    public void ShowInterstitial()
    {
        if (!apiInfor.IsUseInterstitial || AdsRemoved() || Time.realtimeSinceStartup < nextInterstitialTime)
        {
            return;
        }
        if (interstitialAd == null || !interstitialAd.CanShowAd())
        {
            LoadInterstitialAd();
            return;
        }
        InterstitialAd ad = interstitialAd;
        interstitialAd = null;
        ad.OnAdFullScreenContentOpened += (sender, args) => AnalyticsService.InterImpression();
        ad.OnAdFullScreenContentClosed += (sender, args) =>
        {
            nextInterstitialTime = Time.realtimeSinceStartup + apiInfor.InterstitialInterval;
            LoadInterstitialAd();
        };
        ad.OnAdFullScreenContentFailed += (sender, args) => LoadInterstitialAd();
        ad.Show();
    }

    public void ShowInterval()
    {
        ShowInterstitial();
    }

    /// <summary>
    /// Shows the banner at the top or bottom, loading it the first time; a loaded banner shows at
    /// once.
    /// </summary>
    public void ShowBanner(AdType type)
    {
        if (!apiInfor.IsUseBanner || AdsRemoved())
        {
            return;
        }
        BannerView banner = banners[(int)type];
        if (banner == null)
        {
            banner = new BannerView(apiInfor.BannerId, AdSize.Banner, type == AdType.Top ? AdPosition.Top : AdPosition.Bottom);
            banners[(int)type] = banner;
            banner.OnBannerAdLoaded += (sender, args) => SetBannerHeight(type, banner.GetHeightInPixels());
            banner.LoadAd(new AdRequest());
        }
        else
        {
            banner.Show();
            SetBannerHeight(type, banner.GetHeightInPixels());
        }
    }

    public void HideBanner(AdType type)
    {
        BannerView banner = banners[(int)type];
        if (banner != null)
        {
            banner.Hide();
        }
        SetBannerHeight(type, 0);
    }

    private void SetBannerHeight(AdType type, float height)
    {
        if (type == AdType.Bottom)
        {
            bannerHeight = height;
        }
    }

    /// <summary>
    /// Shows the bottom banner when the game asked for it with isBannerAutoShow.
    /// </summary>
    public void checkShowBannerAd()
    {
        if (isBannerAutoShow)
        {
            ShowBanner(AdType.Bottom);
        }
    }
}
