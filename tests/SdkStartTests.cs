using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Evmera;
using Evmera.Bootstrap;
using Evmera.Communication.Models;
using Evmera.PlatformSpecific;
using Evmera.TCF2.Core;
using Evmera.Utility;
using Evmera.Utility.Misc;
using EvmeraServer;
using GlBridgeDevice;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class SdkStartTests : IDisposable
{
    /// <summary>
    /// Counts how many times each named bootstrap event fired in this test.
    /// </summary>
    private readonly Dictionary<string, int> heard = new Dictionary<string, int>();
    private readonly List<Action> unsubscribe = new List<Action>();
    private AdServer server;

    public SdkStartTests()
    {
        Engine.Reset();
        // Nulls the settings singleton's private static instance so each test starts from new
        // settings.
        typeof(SOSingleton<EvmeraSettings, EvmeraSettingsFactory>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Evmera.AdDebug.Debug.Instance.Reset();
        Listen("initialized", SdkBootstrap.AddSdkInitializedListener, SdkBootstrap.RemoveSdkInitializedListener);
        Listen("started", SdkBootstrap.AddSessionStartedListener, SdkBootstrap.RemoveSessionStartedListener);
        Listen("failed", SdkBootstrap.AddSessionFailedListener, SdkBootstrap.RemoveSessionFailedListener);
        Listen("destroyed", SdkBootstrap.AddSessionDestroyedListener, SdkBootstrap.RemoveSessionDestroyedListener);
        Listen("restarted", SdkBootstrap.AddSessionRestartedListener, SdkBootstrap.RemoveSessionRestartedListener);
    }

    public void Dispose()
    {
        SdkBootstrap.StopSession();
        unsubscribe.ForEach(a => a());
        server?.Dispose();
        Application.platform = RuntimePlatform.Android;
    }

    private void Listen(string name, Action<Action> add, Action<Action> remove)
    {
        // The count starts at zero, so a test can assert an event never fired.
        heard[name] = 0;
        Action listener = () => heard[name]++;
        add(listener);
        unsubscribe.Add(() => remove(listener));
    }

    /// <summary>
    /// Substring match over every log message so far, whatever its level.
    /// </summary>
    private static bool Logged(string text) => Engine.Logs.Any(l => l.message.Contains(text));

    /// <summary>Steps frames until the condition holds (network replies arrive in Update), at most 5 s.</summary>
    private static void Pump(Func<bool> until)
    {
        var clock = Stopwatch.StartNew();
        // The limit is 20000 ms of wall-clock time; the 2 ms sleep gives the server thread time to
        // answer between frames.
        while (!until() && clock.ElapsedMilliseconds < 20000)
        {
            Engine.Step();
            Thread.Sleep(2);
        }
        Assert.True(until(), "timed out");
    }

    private static UserData Adult() => new UserData(AgeSegment.Adult, Gender.Female, 1990);

    /// <summary>What lies behind the key check: the settings point at the test's server and the
    /// bootstrap's next call after the checks starts the session.</summary>
    private void StartBehindTheKeyCheck(UserData user = null)
    {
        // Reuses a server the test already configured, for example one set to refuse the login.
        server = server ?? AdServer.Start();
        Fields.Set(EvmeraSettings.Instance, "hostUrl", server.Url);
        EvmeraSettings.UserData = user ?? Adult();
        // Invokes the non-public static Start with no arguments, skipping the key and platform
        // checks that Init runs first.
        typeof(SdkBootstrap).GetMethod("Start", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
    }

    /// <summary>
    /// Matches by prefix, so requests with query strings still match. Last throws if none was
    /// recorded.
    /// </summary>
    private JObject LastBody(string path) => JObject.Parse(server.Requests.Last(r => r.Path.StartsWith("/" + path)).Body);

    [Fact]
    public void TheSplashStartsTheSdkAndItsEmptyKeyIsRefused()
    {
        Engine.AddScene("Splash", () => new GameObject("Splash").AddComponent<SplashController>());
        Engine.Start("Splash");
        // One frame lets the splash controller start the SDK, which refuses the empty key and
        // fires the failed event once.
        Engine.Step();

        Assert.True(Logged("Initializing MelleRex version 4.1.0 with API version 0.3"));
        Assert.True(Logged("No API key entered or key is invalid"));
        Assert.Equal(1, heard["failed"]);
        Assert.False(SdkBootstrap.IsSdkReady());
        // No host object is created when the key is refused.
        Assert.Null(GameObject.Find("MelleRex"));
    }

    [Fact]
    public void AMadeUpKeyIsRefusedOnceAndCleared()
    {
        EvmeraSettings.EnableLogs = true;
        EvmeraSettings.EvmeraLogLevel = Evmera.AdDebug.LogLevel.Error;
        EvmeraSettings.Instance.ResetLogSettings();
        // The key is refused once as invalid, then cleared to an empty string, which produces the
        // same message as an empty key.
        MelleRex.Init("3132333435363738", EvmeraSettings.Mode.Mobile, false, Adult());

        Assert.Single(Engine.Logs, l => l.message == "[Evmera] Provided API key is invalid");
        Assert.True(Logged("No API key entered or key is invalid"));
        Assert.Equal("", EvmeraSettings.APIKey);
        Assert.Equal(1, heard["failed"]);
        Assert.Equal(0, heard["initialized"]);
    }

    [Fact]
    public void InvalidUserDataAndUnsupportedPlatformsAreRefusedBeforeTheKey()
    {
        // Each of the three calls fails before the key is checked: the missing gender, the missing
        // age segment and the unsupported WebGL platform. That is why no key message appears.
        MelleRex.Init(new UserData(AgeSegment.Adult, Gender.Undefined));
        Assert.True(Logged("MelleRex failed to initialize due to missed Gender"));
        Assert.True(Logged("Provided UserData is invalid"));

        MelleRex.Init(new UserData(AgeSegment.Undefined, Gender.Male));
        Assert.True(Logged("MelleRex failed to initialize due to missed AgeSegment"));

        Application.platform = RuntimePlatform.WebGLPlayer;
        MelleRex.Init(Adult());
        Assert.True(Logged("MelleRex failed to initialize"));

        Assert.Equal(3, heard["failed"]);
        Assert.False(Logged("No API key entered"));
    }

    [Fact]
    public void BehindTheKeyTheSessionLogsInWithTheDeviceAndUserAndStops()
    {
        server = AdServer.Start();
        // The session lasts 120 s and the visibility check is off. The other session settings keep
        // the defaults asserted below.
        server.Settings = new JObject { ["adSessionDuration"] = 120, ["visibiltyCheckIsDisabled"] = true };
        // Consent values stored in the Android shared preferences are copied into the user data
        // during start.
        Android.SharedPreferences.Default.Values["IABTCF_TCString"] = "CPXxRfAPXxRfAAfKABENB";
        Android.SharedPreferences.Default.Values["IABTCF_gdprApplies"] = 1;
        var features = new EvmeraLocalFeatures();
        // Turning on the custom viewport feature should show up in the login body's local
        // settings.
        EvmeraLocalFeatures.GetFeatureFlags(features)[EvmeraLocalFeatures.CustomViewportFeatureKey] = true;
        EvmeraSettings.SetLocalSettings(features);
        StartBehindTheKeyCheck();
        Pump(() => heard["started"] == 1);

        GameObject host = SdkBootstrap.GetHostObject();
        Assert.Equal("MelleRex", host.name);
        Assert.NotNull(host.GetComponent<Importer>());
        Assert.NotNull(host.GetComponent<QuitHandler>());
        Assert.NotNull(host.GetComponent<RenderingEventManager>());
        Assert.NotNull(SdkBootstrap.GetAdService());
        Assert.Equal(1, heard["initialized"]);
        Assert.True(SdkBootstrap.IsSdkReady());
        Assert.True(Logged("Evmera session started"));

        JObject login = LastBody("login");
        Assert.Equal("4.1.0", (string)login["sdkVersion"]);
        Assert.Equal(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, (string)login["hardwareDescription"]["locale"]);
        Assert.StartsWith("Mozilla/5.0 (Linux; Android", (string)login["hardwareDescription"]["userAgent"]);
        // The female user from Adult() is sent as gender "2", with the birth year as text.
        Assert.Equal("2", (string)login["userDescription"]["Gender"]);
        Assert.Equal("1990", (string)login["userDescription"]["YoB"]);
        Assert.True((bool)login["localSettings"]["EnabledCustomViewportHandling"]);

        Assert.Equal("CPXxRfAPXxRfAAfKABENB", EvmeraSettings.UserData.ConsentString);
        Assert.Equal(1, EvmeraSettings.UserData.GDPR);
        Assert.Equal("", EvmeraSettings.UserData.USPrivacyString);

        SessionInfo info = SdkBootstrap.GetCurrentSession().GetSessionInfo();
        Assert.Equal("session-1", info.Token);
        Assert.Equal("Ad", info.Localization.adWatermark);
        Assert.Equal(120, info.Settings.AdSessionDuration);
        // A 60 s refresh and retries at 3, 10 and 30 come from defaults, not from the server
        // settings above.
        Assert.Equal(60, info.Settings.RefreshDuration);
        Assert.Equal(new[] { 3, 10, 30 }, info.Settings.HttpRequestRetryTimes);
        Assert.False(info.Settings.VisibilityCheckEnabled);

        MelleRex.Terminate();
        // Terminate takes effect within a frame: the host is destroyed and the session cleared.
        Engine.Step();
        Assert.Equal(1, heard["destroyed"]);
        // A destroyed Unity object compares equal to null only through its overloaded ==.
        Assert.True(host == null);
        Assert.False(SdkBootstrap.IsSdkReady());
        Assert.Null(SdkBootstrap.GetCurrentSession());
    }

    [Fact]
    public void TheSameUserDataKeepsTheSessionNewDataRestartsItOnceAndRestrictedDataIsNotSent()
    {
        EvmeraSettings.SandboxMode = true;
        StartBehindTheKeyCheck();
        Pump(() => heard["started"] == 1);
        Assert.True(Logged("Evmera sandbox session started"));
        // Equal user data keeps the session: no restart and the same token after half a second.
        MelleRex.UpdateUserData(Adult());
        Engine.Run(0.5f);
        Assert.Equal(0, heard["restarted"]);
        Assert.Equal("session-1", SdkBootstrap.GetCurrentSession().GetSessionInfo().Token);

        // With restricted user data, the next login sends no user description; the new data
        // restarts the session once.
        EvmeraSettings.RestrictUserData = true;
        MelleRex.UpdateUserData(new UserData(AgeSegment.Teen, Gender.Male));
        Pump(() => heard["started"] == 2);
        Assert.Equal(1, heard["restarted"]);
        Assert.Equal(AgeSegment.Teen, EvmeraSettings.UserData.UserAgeGroup);
        Assert.Equal(JTokenType.Null, LastBody("login")["userDescription"].Type);
        Assert.Equal("session-2", SdkBootstrap.GetCurrentSession().GetSessionInfo().Token);
    }

    [Fact]
    public void ARefusedLoginFailsTheSession()
    {
        server = AdServer.Start();
        server.Refuse = true;
        StartBehindTheKeyCheck();
        Pump(() => heard["failed"] == 1);

        Assert.True(Logged("Evmera session failed to activate"));
        Assert.Equal(0, heard["started"]);
    }

    [Fact]
    public void BidsCarryTheSessionAndImagesWaitForIt()
    {
        // The dropped holder is unregistered before anything loads, so it must never receive a
        // texture.
        var holder = new TextureHolder();
        var dropped = new TextureHolder();
        TextureRegistry.Register(holder);
        TextureRegistry.Register(dropped);
        TextureRegistry.Unregister(dropped);
        Engine.Step();
        // Before a session exists the registered holder also stays empty.
        Assert.Null(holder.GetTexture());

        StartBehindTheKeyCheck();
        Pump(() => holder.GetTexture() != null);
        Assert.Equal(4, holder.GetTexture().width);

        int answered = 0;
        // Three bids are sent, each counted by its callback; info and video carry the session
        // token in the query string.
        ActionHelpers.SendInfoBid(() => answered++, null);
        ActionHelpers.SendImageBid(() => answered++, null, null);
        ActionHelpers.SendVideoBid(() => answered++);
        Pump(() => answered == 3);
        Assert.Contains(server.Requests, r => r.Path == "/bid/info?accessToken=session-1&sdkVersion=4.1.0");
        Assert.Contains(server.Requests, r => r.Path == "/bid/image");
        Assert.Contains(server.Requests, r => r.Path.StartsWith("/bid/video?accessToken=session-1"));
        Assert.Null(dropped.GetTexture());
    }

    [Fact]
    public void UserDataComparesAndTakesChildhoodFromTheConsent()
    {
        var child = new UserData(AgeSegment.Child, Gender.Male, 2015);
        Assert.True(child.IsChild);
        Assert.True(UserData.IsTheSame(child, new UserData(AgeSegment.Child, Gender.Male, 2015)));
        Assert.False(UserData.IsTheSame(child, new UserData(AgeSegment.Child, Gender.Male, 2014)));
        // An AgeData built with 2015 keeps 2015 as the year of birth.
        Assert.Equal(2015, new AgeData(2015, 0).GetYearOfBirth());

        GameObject premises = new GameObject("GDPR");
        premises.SetActive(false);
        // The consent component is set to not underage before it activates. After that a user
        // built as a child no longer counts as one.
        Fields.Set(premises.AddComponent<GDPRPremises>(), "isUnderAge", false);
        premises.SetActive(true);
        Assert.False(child.IsChild);
        Assert.Equal("False", UserData.GetModel(child)["Is child"]);
    }

    [Fact]
    public void LogsShowTheirLevelsAndAreUploadedWhenTheServerAllows()
    {
        EvmeraSettings.EnableLogs = true;
        EvmeraSettings.EvmeraLogLevel = Evmera.AdDebug.LogLevel.Error;
        EvmeraSettings.Instance.ResetLogSettings();
        // At Error level the debug line is not printed to the console. With uploads allowed it is
        // still sent, at Debug level, in the log request below.
        new Evmera.Utility.Logger("Test").Debug("quiet line");
        new Evmera.Utility.Logger("Test").Error("loud line");
        Assert.False(Logged("quiet line"));
        Assert.Contains(Engine.Logs, l => l.type == LogType.Error && l.message == "[Test] loud line");

        server = AdServer.Start();
        server.AllowLogs = true;
        StartBehindTheKeyCheck();
        Pump(() => server.Requests.Any(r => r.Path == "/log"));
        JObject upload = LastBody("log");
        Assert.Equal("session-1", (string)upload["accessToken"]);
        Assert.Contains(upload["logs"], l => (string)l["value"] == "quiet line" && (string)l["level"] == "Debug");
    }

    [Fact]
    public void AndroidDeviceValuesComeThroughTheJavaBridge()
    {
        Android.VolumeKeyListener.RingerVolume = 12;
        var device = SdkController.Platform;

        // A ringer volume of 12 out of 15 gives 0.8.
        Assert.Equal(12f / 15f, device.GetVolumeData().Value, 3);
        string language = null;
        device.RequestSystemLanguage((value, success, code, message) => language = value);
        Assert.Equal(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, language);
        Assert.Equal("GooglePlay", device.StoreName());
    }

    [Fact]
    public void TheSessionFollowsScenesAndTheApplicationsPauseAndQuit()
    {
        Camera camera = null;
        Engine.AddScene("Menu", () => { });
        Engine.AddScene("Level", () =>
        {
            var go = new GameObject("Main Camera") { tag = "MainCamera" };
            camera = go.AddComponent<Camera>();
        });
        Engine.Start("Menu");
        StartBehindTheKeyCheck();
        SceneManager.LoadScene("Level");
        Engine.Step();
        // The settings take the camera from the scene loaded after start as the main camera.
        Assert.Same(camera, EvmeraSettings.Instance.MainCamera);

        GameObject host = SdkBootstrap.GetHostObject();
        Assert.True(host != null);
        // SendMessage delivers the application pause and quit messages straight to the host's
        // components, without a real pause or quit.
        host.SendMessage("OnApplicationPause", true);
        Assert.True(SdkBootstrap.IsPaused());
        host.SendMessage("OnApplicationQuit");
        Assert.Equal(1, heard["destroyed"]);
    }

    /// <summary>
    /// Matches the native dialog's callback, which reports whether the redirection was confirmed.
    /// </summary>
    private delegate void Choice(int confirmed);

    [Fact]
    public void TheGlbridgeCallsReachTheNativeLibrary()
    {
        new NativeDebug().Initialize();
        Assert.True(GlBridge.DebugInitialized);

        int answer = -1;
        var choice = new Choice(confirmed => answer = confirmed);
        new NativeRedirectionDialogBridge().ShowRedirectionDialog("https://example.com/ad", Marshal.GetFunctionPointerForDelegate(choice));
        // The function pointer does not keep the delegate alive, so it is held until the native
        // call has returned.
        GC.KeepAlive(choice);
        Assert.Equal("https://example.com/ad", GlBridge.LastRedirectionUrl);
        Assert.Equal(1, answer);
    }
}
