/*
 * Checks the game's ad, purchase, app-open, analytics, notification and small UI components. Each
 * test builds them on GameObjects, drives the Engine clock and pause state, and reads what the
 * library classes recorded: prices and approvals in UnityPurchasing, logged analytics events,
 * shown banners, scheduled notifications and played vibrations. Every test begins with
 * Engine.Reset, because the engine is one static world shared by tests that run one at a time.
 * Components go onto inactive objects and get their private fields by name through Fields. Only
 * then is the object activated and a frame stepped, so the component starts with those values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AFramework.Anim;
using AFramework.Promo;
using AFramework.UI;
using com.adjust.sdk;
using Firebase.Analytics;
using Spine.Unity;
using GoogleMobileAds.Api;
using MoreMountains.NiceVibrations;
using TMPro;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AdsAndPurchasesTests
{
    /// <summary>
    /// Builds the ad manager with all three formats switched on. The object stays inactive until
    /// apiInfor is set, and one Engine.Step lets a frame pass before the caller uses it.
    /// </summary>
    private static ManagerAds Ads()
    {
        var go = new GameObject("Ads");
        go.SetActive(false);
        ManagerAds ads = go.AddComponent<ManagerAds>();
        // The interstitial test relies on the 30 s InterstitialInterval: it waits 31 s before its
        // third ShowInterval call.
        Fields.Set(ads, "apiInfor", new ApiInfor
        {
            IsUseBanner = true,
            IsUseInterstitial = true,
            IsUseReward = true,
            BannerId = "banner",
            InterstitialId = "interstitial",
            RewardId = "rewarded",
            InterstitialInterval = 30
        });
        go.SetActive(true);
        Engine.Step();
        return ads;
    }

    /// <summary>
    /// Returns the store component and hands back the logo and the success popup, so tests can
    /// check whether a purchase switched them on.
    /// </summary>
    private static IAPManager Store(out GameObject logo, out GameObject popup)
    {
        // The store's references are static, as in the game: a new run starts without them.
        foreach (string name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
        {
            // The fields are looked up by name, so if either is renamed, GetField returns null and
            // SetValue throws a NullReferenceException.
            typeof(IAPManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        var go = new GameObject("Store");
        go.SetActive(false);
        IAPManager iap = go.AddComponent<IAPManager>();
        iap.removeAds = "remove_ads";
        iap.special = "special";
        iap.removeAdsCoins = "remove_ads_coins";
        iap.removeAdsHeart = "remove_ads_heart";
        iap.subscription = "subscription";
        logo = new GameObject("Logo");
        Fields.Set(go.AddComponent<LogoControl>(), "logo", logo);
        // The popup carries its own Text, which is wired in as messageText so tests can read the
        // success message from it.
        popup = new GameObject("Popup", typeof(Text));
        popup.SetActive(false);
        Popup_Iap_Success success = go.AddComponent<Popup_Iap_Success>();
        Fields.Set(success, "panel", popup);
        Fields.Set(success, "messageText", popup.GetComponent<Text>());
        // SaveData has to be present because the tests read SaveData.Instance for the granted
        // coins, hearts and ad flag.
        go.AddComponent<FullEnergyController>();
        go.AddComponent<SpecialModule>();
        go.AddComponent<SoundManager>();
        go.AddComponent<SaveData>();
        go.SetActive(true);
        Engine.Step();
        return iap;
    }

    [Fact]
    public void TheStoreStartsWithFiveProductsAndAnUnpaidPurchaseGrantsNothing()
    {
        Engine.Reset();
        // Both prices are set before Store() runs, so they are in place when the store
        // initialises.
        UnityPurchasing.SetPrice("remove_ads", "$1.99", "USD");
        UnityPurchasing.SetPrice("special", "49.000 ₫", "VND");
        IAPManager iap = Store(out GameObject logo, out GameObject popup);

        Assert.True(iap.IsInitialized());
        Assert.Equal("$1.99 USD", iap.GetProducePriceFromStore("remove_ads"));
        Assert.Equal("49.000 ₫ VND", iap.GetProducePriceFromStore("special"));
        // The expected format is the price, a space and the currency code; an id with no price
        // yields an empty string.
        Assert.Equal("", iap.GetProducePriceFromStore("unknown"));

        // No ApproveNextPurchase comes first, so the purchase is expected to be declined.
        iap.BuyRemoveAds();

        Assert.Contains(Engine.Logs, l => l.message.Contains("OnPurchaseFailed") && l.message.Contains("PaymentDeclined"));
        Assert.False(logo.activeSelf);
        Assert.False(popup.activeSelf);
        // The default of 1 means a missing AdShow key counts as ads still shown, so this assertion
        // fails only if the declined purchase wrote 0.
        Assert.Equal(1, PlayerPrefs.GetInt("AdShow", 1));
        Assert.Equal(0, SaveData.Instance.isPurchasedAds);
    }

    [Fact]
    public void APaidPurchaseGrantsWhatItsProductGivesAndIsRestored()
    {
        Engine.Reset();
        IAPManager iap = Store(out GameObject logo, out GameObject popup);

        // Each purchase gets its own approval, because the first test shows that an unapproved
        // purchase is declined.
        UnityPurchasing.ApproveNextPurchase();
        iap.BuyRemoveAdsAndCoins();
        Assert.Equal(0, PlayerPrefs.GetInt("AdShow", 1));
        Assert.Equal(1, SaveData.Instance.isPurchasedAds);
        // The 2000 coins match the "2k coin" in the popup text checked below.
        Assert.Equal(2000, SaveData.Instance.Coin);
        Assert.True(popup.activeSelf);
        Assert.Equal("Chi ad + 2k coin", popup.GetComponent<Text>().text);

        UnityPurchasing.ApproveNextPurchase();
        iap.BuyRemoveAdsAndHeart();
        Assert.Equal(10, SaveData.Instance.Heart);

        UnityPurchasing.ApproveNextPurchase();
        iap.BuySpecial();
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadySpecialPack"));
        // The special pack is the one purchase here that is expected to fire a haptic success,
        // counted as exactly one.
        Assert.Equal(1, TapticPlugin.TapticManager.Successes);

        UnityPurchasing.ApproveNextPurchase();
        iap.BuyUnlimitedHeart();
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadySubcrice"));
        Assert.False(logo.activeSelf);

        // Restoring on an Apple device hands the bought products over again.
        PlayerPrefs.DeleteAll();
        // The platform is switched inside try/finally so that later tests, sharing the static
        // world, are back on Android even if RestorePurchases throws.
        Application.platform = RuntimePlatform.IPhonePlayer;
        try
        {
            iap.RestorePurchases();
        }
        finally
        {
            Application.platform = RuntimePlatform.Android;
        }
        // PlayerPrefs was cleared just above, so these values can only have come back through the
        // restore.
        Assert.Equal(0, PlayerPrefs.GetInt("AdShow", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadySubcrice"));
    }

    // The splash with the kept app-open ad manager and its settings, then the menu and a level.
    private static void AppOpenSplash()
    {
        Engine.Reset();
        Engine.AddScene("Splash", () =>
        {
            var go = new GameObject("AppOpen");
            go.SetActive(false);
            // The app-open id set here is the AdUnitId that the revenue assertions expect.
            go.AddComponent<ApplicationEnvironmentSettings>().APP_OPEN_ID = "app-open";
            go.AddComponent<ConfigBuild>()._adTheme = new AdTheme { _AppOpenLoad = true, _AppOpenResumeLoad = true };
            go.AddComponent<SceneNavObserver>();
            go.AddComponent<AdDisableManager>();
            // keepObject is set to true. The tests that use this splash still expect app-open
            // revenue after the active scene has become the menu or level01.
            Fields.Set(go.AddComponent<AppOpenAdManager>(), "keepObject", true);
            new GameObject("Splash").AddComponent<SceneManagerHelper>();
            go.SetActive(true);
        });
        // The menu and level01 are empty scenes that only serve as destinations for the scene
        // changes.
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        Engine.AddScene("level01", () => { });
        Engine.Start("Splash");
    }

    /// <summary>
    /// Switches pause on and then off, then steps one frame so that the return to the app is
    /// handled before the caller asserts.
    /// </summary>
    private static void Resume()
    {
        Engine.Pause(true);
        Engine.Pause(false);
        Engine.Step();
    }

    [Fact]
    public void AnAppOpenAdShowsWhenTheAppResumesAndTheSplashGoesOn()
    {
        AppOpenSplash();

        // At 30 s a resume shows no ad and the splash stays active. After 3 s more (33 s in all),
        // the resume yields exactly one app-open revenue event, and by then the menu is active.
        Engine.Run(30f);
        Assert.Equal(1f, Time.timeScale);
        Resume();
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Assert.Empty(AppsFlyerAdRevenue.Logged);

        Engine.Run(3f);
        Resume();

        Assert.Equal(SceneName.MAIN_MENU, SceneManager.GetActiveScene().name);
        AppsFlyerSDK.AFAdRevenueEvent revenue = Assert.Single(AppsFlyerAdRevenue.Logged);
        Assert.Equal("app-open", revenue.AdUnitId);
        Assert.Equal(AppsFlyerAdType.AppsFlyerAdTypeOpenApp, revenue.AdType);
    }

    [Fact]
    public void AfterAnAppOpenAdClosesTheNextWaitsTheResumeInterval()
    {
        AppOpenSplash();
        Engine.Run(33f);
        Resume();
        // The ad shown by the 33 s resume has already closed before level01 loads.
        SceneManager.LoadScene("level01");
        Engine.Step();

        // The close at 33 s restarted the interval: 30 s more, on the clock of the scene played.
        Engine.Run(40f);
        Resume();
        Assert.Single(AppsFlyerAdRevenue.Logged);
        // In all, 40 s into level01 the resume added nothing; after these further 24 s (64 s) the
        // second revenue event appears.
        Engine.Run(24f);
        Resume();
        Assert.Equal(2, AppsFlyerAdRevenue.Logged.Count);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ARewardIsGrantedOnlyWhenTheAdReportsIt(bool noFill)
    {
        Engine.Reset();
        // NoFill is set before Ads() builds the manager, so the rewarded ad loads under it. With
        // no fill, neither the callback nor the impression event is expected.
        MobileAds.NoFill = noFill;
        ManagerAds ads = Ads();
        int granted = 0;

        ads.GetReward(() => granted++);

        Assert.Equal(noFill ? 0 : 1, granted);
        Assert.Equal(noFill ? 0 : 1, FirebaseAnalytics.Logged.Count(e => e.Name == "reward_video_impression"));
    }

    [Fact]
    public void AnInterstitialShowsOncePerIntervalAndNotOnceAdsAreRemoved()
    {
        Engine.Reset();
        ManagerAds ads = Ads();
        // The value "5" for GameWin shows up as the impression parameter "GameWin_5" checked
        // below.
        AnalyticsService.SetInterValue(InterPosition.GameWin, "5");

        // The second call falls inside the 30 s interval. The third comes after 31 s but once
        // AdShow is 0, so only the first should be logged.
        ads.ShowInterval();
        ads.ShowInterval();
        Engine.Run(31f);
        PlayerPrefs.SetInt("AdShow", 0);
        ads.ShowInterval();

        var shown = FirebaseAnalytics.Logged.Where(e => e.Name == "inter_impression").ToList();
        Assert.Single(shown);
        Assert.Equal("GameWin_5", shown[0].Parameters[0].Value);
        Assert.Contains(Adjust.Tracked, e => e.EventToken == AdjustEventToken.inter_impression);
    }

    [Fact]
    public void APanelShowsTheBottomBannerAndTheUIMovesOutOfItsWay()
    {
        Engine.Reset();
        ManagerAds ads = Ads();
        var panel = new GameObject("Panel");
        panel.SetActive(false);
        panel.AddComponent<CheckPanelBannerAds>();
        var button = new GameObject("Button", typeof(RectTransform));
        UIShowingBanner mover = panel.AddComponent<UIShowingBanner>();
        Fields.Set(mover, "listObject", new List<GameObject> { button });
        Fields.Set(mover, "newPos", new List<Vector2> { new Vector2(0f, 120f) });

        // The panel is activated only after listObject and newPos are set, so the mover has its
        // target list when the banner appears.
        panel.SetActive(true);
        // This object is created after the panel is active, and it is expected to sit at local y
        // 50 once a frame has passed.
        SetLayerAdmix raised = new GameObject("Raised").AddComponent<SetLayerAdmix>();
        Engine.Step();

        Assert.Equal(new[] { AdPosition.Bottom }, BannerView.Showing);
        Assert.Equal(new Vector2(0f, 120f), button.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(50f, raised.transform.localPosition.y);

        // Hiding the panel is expected to remove the banner at once, with no frame stepped, and to
        // reset bannerHeight to 0.
        panel.SetActive(false);
        Assert.Empty(BannerView.Showing);
        Assert.Equal(0f, ads.bannerHeight);
    }

    [Fact]
    public void TheApiShowsTheBannerAfterTenSecondsOfPlay()
    {
        Engine.Reset();
        Ads();
        new GameObject("API").AddComponent<API>();

        // The 10 s threshold falls between the checks: nothing at 9.9 s, and a bottom banner by
        // 10.1 s.
        Engine.Run(9.9f);
        Assert.Empty(BannerView.Showing);
        Engine.Run(0.2f);
        Assert.Equal(new[] { AdPosition.Bottom }, BannerView.Showing);
    }

    [Fact]
    public void AnalyticsReachFirebaseAndAdjustWithTheirParameters()
    {
        Engine.Reset();
        var button = new GameObject("AdButton");
        button.SetActive(false);
        AdsDisplay display = button.AddComponent<AdsDisplay>();
        // rewardID and channelID are joined with an underscore into the ads_display parameter
        // "GetPet_SkinShop".
        Fields.Set(display, "rewardID", RewardID.GetPet);
        Fields.Set(display, "channelID", ChannelID.SkinShop);
        button.SetActive(true);
        AnalyticsService.PetTracking(SkinType.Use, 3);
        AnalyticManager.Instance.StickClash_Win_x2Coin_Track(7);
        // Five wins are expected to produce exactly one Adjust event, lv5_completed, and nothing
        // else in this test reaches Adjust.
        for (int win = 0; win < 5; win++)
        {
            ShowSKAd.WinGameEvent();
        }

        Assert.Equal("GetPet_SkinShop", FirebaseAnalytics.Logged.Single(e => e.Name == "ads_display").Parameters[0].Value);
        Parameter[] pet = FirebaseAnalytics.Logged.Single(e => e.Name == "used_pet").Parameters;
        Assert.Equal(("level_type", (object)"Use"), (pet[0].Name, pet[0].Value));
        // The integer pet number 3 is expected to arrive as a long (3L), and the x2 coin value 7
        // likewise.
        Assert.Equal(("pet", (object)3L), (pet[1].Name, pet[1].Value));
        Assert.Equal(7L, FirebaseAnalytics.Logged.Single(e => e.Name == "StickClash_Win_x2Coin").Parameters[0].Value);
        Assert.Equal(AdjustEventToken.lv5_completed, Assert.Single(Adjust.Tracked).EventToken);
    }

    [Fact]
    public void LeavingTheGameSchedulesTheTwoRemindersOnTheRegisteredChannel()
    {
        Engine.Reset();
        var go = new GameObject("Notifications");
        go.SetActive(false);
        MobileNotificationManager manager = go.AddComponent<MobileNotificationManager>();
        Fields.Set(manager, "titleArray", new[] { "Come back", "We miss you" });
        Fields.Set(manager, "textArray", new[] { "Your hearts are full", "A gift waits" });
        go.SetActive(true);
        Engine.Step();

        // These are two pauses with a return between them. Afterwards, exactly one channel is
        // registered, with id "6.3.1", and three notifications are scheduled, with the titles in
        // the order asserted.
        Engine.Pause(true);
        Engine.Pause(false);
        Engine.Pause(true);

        Assert.Equal("6.3.1", Assert.Single(AndroidNotificationCenter.Channels).Id);
        Assert.Equal(new[] { "Come back", "We miss you", "Come back" },
            AndroidNotificationCenter.Scheduled.Select(s => s.Notification.Title));
    }

    [Fact]
    public void TheLoadingPopupAddsAWaitDotEachHalfSecond()
    {
        Engine.Reset();
        var popup = new GameObject("Loading");
        popup.SetActive(false);
        popup.AddComponent<SystemLoadingPopup>();
        var text = new GameObject("Wait", typeof(TextMeshProUGUI));
        text.transform.SetParent(popup.transform);
        text.GetComponent<TextMeshProUGUI>().text = "Please wait";
        popup.SetActive(true);

        // The loop trace is: one dot at 0.5 s, two at 1.0 s, three at 1.5 s, and back to the bare
        // text at 2.0 s. The checks at 0.6 s, 1.6 s and 2.1 s fall just after those steps.
        Engine.Run(0.6f);
        Assert.Equal("Please wait.", text.GetComponent<TextMeshProUGUI>().text);
        Engine.Run(1.0f);
        Assert.Equal("Please wait...", text.GetComponent<TextMeshProUGUI>().text);
        Engine.Run(0.5f);
        Assert.Equal("Please wait", text.GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void APromoIsValidOnceItsImageIsOnDiskAndEqualsOnlyItself()
    {
        Engine.Reset();
        string image = Path.Combine(Application.persistentDataPath, "promo.png");
        var promo = new PromoData { game_name = "Stick Run", promoUrl = "https://store.example/stick-run", ImageFileDownloaded = image };
        PromoData none = null;

        // IsValid is false while the image path has no file and true once a one-byte file exists
        // there.
        Assert.False(promo.IsValid());
        File.WriteAllBytes(image, new byte[] { 1 });
        try
        {
            Assert.True(promo.IsValid());
        }
        finally
        {
            // The file is deleted in finally so the shared persistentDataPath holds no promo image
            // for later tests.
            File.Delete(image);
        }
        Assert.True(none == null);
        Assert.True(promo != null);
        // A PromoData with the same game_name but no url or image is not equal to promo.
        Assert.False(promo == new PromoData { game_name = "Stick Run" });
    }

    [Fact]
    public void TheSpineAutoAnimationPlaysItsEntriesInTurn()
    {
        Engine.Reset();
        var go = new GameObject("Hero");
        go.SetActive(false);
        SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
        go.AddComponent<AFSpineAutoAnim>().AnimFlowData = new[]
        {
            new AutoAnimInfo { name = "appear", duration = 1f },
            new AutoAnimInfo { name = "idle", loop = true, duration = 2f }
        };
        go.SetActive(true);

        // "appear" lasts 1 s, so it is still playing at 0.5 s and has given way to "idle" by 1.1
        // s.
        Engine.Run(0.5f);
        Assert.Equal("appear", skeleton.AnimationState.GetCurrent(0).Animation.Name);
        Engine.Run(0.6f);
        Assert.Equal("idle", skeleton.AnimationState.GetCurrent(0).Animation.Name);
    }

    [Fact]
    public void VibrationReachesTheDeviceByTypeTimeAndPatternWhileTheSettingIsOn()
    {
        Engine.Reset();
        Vibration.Vibrate(HapticTypes.Success);
        Vibration.VibrateWithTime(200, HapticTypes.MediumImpact);
        Vibration.Vibrate(new long[] { 0, 100, 50, 100 }, -1, HapticTypes.MediumImpact);
        // With VibrateKey at 0, the Selection and Pop calls that follow record nothing.
        PlayerPrefs.SetInt(GameController.VibrateKey, 0);
        Vibration.Vibrate(HapticTypes.Selection);
        Vibration.VibratePop();

        // A call with only a type reaches MMVibrationManager. A timed or patterned call reaches
        // Android.Vibrator instead, the 200 ms time as a one-element pattern.
        Assert.Equal(new[] { HapticTypes.Success }, MMVibrationManager.Played);
        Assert.Equal(new[] { new long[] { 200 }, new long[] { 0, 100, 50, 100 } }, Android.Vibrator.Played);
    }
}
