using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public partial class AppOpenAdManager : SingletonMonoBehaviour<AppOpenAdManager>
{
    [SerializeField]
    private string AD_UNIT_ID;

    private AppOpenAd ad;

    private bool isShowingAd;

    private bool canShowFirstTime;

    public bool splAdsShowed;

    private float nextAdTime;

    private DateTime loadTime;
    
    private void Start()
    {
        MobileAds.Initialize(initStatus => { });
        
        AD_UNIT_ID = ApplicationEnvironmentSettings.Instance.APP_OPEN_ID;
        
        StartCoroutine(AdsLimit());
        StartCoroutine(ShowAdCo());

#if UNITY_WSA || (UNITY_EDITOR && UNITY_ANALYTICS_EDITOR)
        Destroy(gameObject);
        return;
#endif
    }
    
    IEnumerator AdsLimit()
    {
        yield return new WaitForSecondsRealtime(2.5f);
        canShowFirstTime = true;
        LoadAd();

        nextAdTime = Time.timeSinceLevelLoad + 30;
    }

    IEnumerator ShowAdCo()
    {
        Time.timeScale = 0;
        // Realtime waits keep running while timeScale is 0; a scaled wait would never finish here.
        yield return new WaitForSecondsRealtime(0.1f);

        Time.timeScale = 1;
        yield return new WaitForSecondsRealtime(0.1f);
    }

    /// <summary>
    /// Loads an app open ad for AD_UNIT_ID; a loaded ad is kept with its load time.
    /// </summary>
    private void LoadAd()
    {
        AppOpenAd.Load(AD_UNIT_ID, new AdRequest(), (appOpenAd, error) =>
        {
            if (error != null)
            {
                Debug.LogFormat("[Ads] Failed to load the app open ad (reason: {0})", error.GetMessage());
                return;
            }
            ad = appOpenAd;
            loadTime = DateTime.UtcNow;
        });
    }
    
    public void OnApplicationPause(bool paused)
    {
        if (paused || PlayerPrefs.GetInt("AdShow", 1) == 0)
        {
            return;
        }
        if (Time.timeSinceLevelLoad < nextAdTime)
        {
            return;
        }
#if (!UNITY_ANDROID && !UNITY_IOS) || UNITY_EDITOR
            return;
#else
            if (Singleton<SceneNavObserver>.Instance != null && Singleton<SceneNavObserver>.Instance.CurrentSceneName() != SceneName.MAIN_MENU && ConfigBuild.Instance._adTheme._AppOpenLoad)
            {
                AppOpenAdManager.Instance.ShowAdIfAvailable();
                return;
            }
#endif   
    }
    
    private bool IsAdAvailable
    {
        get
        {
            return ad != null && ad.CanShowAd() && DateTime.UtcNow - loadTime < TimeSpan.FromHours(4);
        }
    }
    
    public void ResetTimeShowAds()
    {
        if (PlayerPrefs.GetInt("AdShow", 1) == 0)
        {
            return;
        }

        if (ConfigBuild.Instance._adTheme._AppOpenLoad)
        {
            LoadAd();
        }
        nextAdTime = Time.timeSinceLevelLoad + AdDisableManager.Instance.GetAdResumeTime();
    }

    public void ShowAdIfAvailable()
    {
        if (PlayerPrefs.GetInt("AdShow", 1) == 0)
        {
            return;
        }

        if (!IsAdAvailable)
        {
            LoadAd();
            return;

        }

        if (ConfigBuild.Instance._adTheme._AppOpenResumeLoad)
        {
            this.ad.OnAdFullScreenContentClosed += HandleAdDidDismissFullScreenContent;
            
            this.ad.OnAdFullScreenContentFailed += HandleAdFailedToPresentFullScreenContent;
            
            this.ad.OnAdFullScreenContentOpened += HandleAdDidPresentFullScreenContent;
            
            this.ad.OnAdImpressionRecorded += HandleAdDidRecordImpression;
            
            this.ad.OnAdPaid += HandlePaidEvent;
            
            ad.Show();
        }
    }
    
    private void HandleAdDidDismissFullScreenContent(object sender, EventArgs args)
    {
        this.ad.OnAdFullScreenContentClosed -= HandleAdDidDismissFullScreenContent;
        
        ad = null;
        ResetTimeShowAds();
        
        try
        {
            SceneManagerHelper.Instance.LoadScene();
        }
        catch(System.Exception)
        {
            Debug.Log("[Ads] Error loading Scene");
        }
        
        Debug.Log("[Ads] Closed app open ad");
    }
    
    private void HandleAdFailedToPresentFullScreenContent(object sender, AdErrorEventArgs args)
    {
        this.ad.OnAdFullScreenContentFailed -= HandleAdFailedToPresentFullScreenContent;
        
        ad = null;
        LoadAd();
        try
        {
            SceneManagerHelper.Instance.LoadScene();
        }
        catch(System.Exception)
        {
            Debug.Log("[Ads] Error loading Scene");
        }

        Debug.LogFormat("[Ads] Failed to present the ad (reason: {0})", args.AdError.GetMessage());
    }


    private void HandleAdDidPresentFullScreenContent(object sender, EventArgs args)
    {
        Debug.Log("[Ads] Displayed app open ad");
        
        this.ad.OnAdFullScreenContentOpened -=  HandleAdDidPresentFullScreenContent;
    }


    private void HandleAdDidRecordImpression(object sender, EventArgs args)
    {
        Debug.Log("[Ads] Recorded ad impression");
        
        this.ad.OnAdImpressionRecorded -= HandleAdDidRecordImpression;
    }


    private void HandlePaidEvent(object sender, AdValueEventArgs args)
    {
        string currencyCode = args.AdValue.CurrencyCode;
        double value = args.AdValue.Value * 0.000001f;
       
        AppsFlyerSDK.AFAdRevenueEvent _event = new AppsFlyerSDK.AFAdRevenueEvent("admob_sdk", AppsFlyerAdRevenueMediationNetworkType.AppsFlyerAdRevenueMediationNetworkTypeGoogleAdMob, currencyCode, value);
        _event.setAdUnitId(AD_UNIT_ID);
        _event.setAdType(AppsFlyerAdType.AppsFlyerAdTypeOpenApp);
        AppsFlyerAdRevenue.logAdRevenue(_event); 


        Debug.Log(String.Format("[Ads] Received paid event. (currency: {0}, value: {1}", 
            currencyCode, value));
        
        this.ad.OnAdPaid -= HandlePaidEvent;
    }
}
