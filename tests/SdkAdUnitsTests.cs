using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Evmera;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Ads.Templates;
using Evmera.Bootstrap;
using Evmera.Checks.UnitChecks;
using Evmera.Compute;
using Evmera.Core3;
using Evmera.Core;
using Evmera.Utility.Misc;
using EvmeraServer;
using GlBridgeDevice;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SdkAdUnitsTests : IDisposable
{
    /// <summary>
    /// Detach actions for static event listeners, run in Dispose so a listener from one test never
    /// sees a later test's units.
    /// </summary>
    private readonly List<Action> unsubscribe = new List<Action>();
    /// <summary>
    /// Started lazily by StartBehindTheKeyCheck or earlier by a test that needs to set markup
    /// first; disposed in Dispose.
    /// </summary>
    private AdServer server;

    public SdkAdUnitsTests()
    {
        Engine.Reset();
        // Nulls the private static instance field through reflection so the next
        // EvmeraSettings.Instance access builds fresh settings, not ones a previous test changed.
        typeof(SOSingleton<EvmeraSettings, EvmeraSettingsFactory>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Evmera.AdDebug.Debug.Instance.Reset();
    }

    public void Dispose()
    {
        // Stops any session the test started before listeners are removed, so session teardown can
        // still reach them.
        SdkBootstrap.StopSession();
        unsubscribe.ForEach(a => a());
        server?.Dispose();
        // Undoes tests that switch Application.platform, such as the one that runs as OSXPlayer.
        Application.platform = RuntimePlatform.Android;
    }

    /// <summary>What lies behind the key check, as SdkStartTests starts it: the settings point at
    /// the test's ad server and the bootstrap's next call after the checks starts the session.</summary>
    private void StartBehindTheKeyCheck(JObject settings = null)
    {
        // Keeps a server the test already started and configured, and starts one only when there
        // is none.
        server = server ?? AdServer.Start();
        // Replaces the session settings the server returns; with no argument they are an empty
        // object.
        server.Settings = settings ?? new JObject();
        Fields.Set(EvmeraSettings.Instance, "hostUrl", server.Url);
        EvmeraSettings.UserData = new UserData(AgeSegment.Adult, Gender.Female, 1990);
        // Calls the non-public static Start with no arguments, so the flow begins after the key
        // and platform checks.
        typeof(SdkBootstrap).GetMethod("Start", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
    }

    /// <summary>Steps frames until the condition holds (network replies arrive in Update), at most 5 s.</summary>
    private static void Pump(Func<bool> until)
    {
        var clock = Stopwatch.StartNew();
        // Gives up after 20000 ms of wall-clock time, not frames; the 2 ms sleep gives the server
        // thread time to answer between frames.
        while (!until() && clock.ElapsedMilliseconds < 20000)
        {
            Engine.Step();
            Thread.Sleep(2);
        }
        // The condition is checked once more, so a timeout fails the test with "timed out" instead
        // of returning silently.
        Assert.True(until(), "timed out");
    }

    /// <summary>
    /// Matches the path exactly and takes the newest request. Enumerable.Last throws when no such
    /// request was recorded.
    /// </summary>
    private JObject LastBody(string path) => JObject.Parse(server.Requests.Last(r => r.Path == "/" + path).Body);

    private static Camera MainCamera()
    {
        // The MainCamera tag lets Camera.main find it.
        var go = new GameObject("Main Camera") { tag = "MainCamera" };
        // At z = -10 with no rotation the camera looks along +z, so units left at the origin are
        // in front of it.
        go.transform.position = new Vector3(0f, 0f, -10f);
        return go.AddComponent<Camera>();
    }

    private static T Config<T>(float size, UnitRatio ratio, RenderType renderType = RenderType.Mesh, WidthHeight match = WidthHeight.Width) where T : UnitConfiguration, new()
    {
        var config = new T { ViewData = new ViewData { Size = size, Ratio = ratio, MatchWidthOrHeight = match } };
        // The render type is written to the private field, because the unit picks its renderer
        // from it.
        Fields.Set(config, "renderType", renderType);
        return config;
    }

    /// <summary>
    /// Only the vertex count is set. The tests use it to stand for SDK-made meshes (50, 242) or a
    /// foreign mesh (24).
    /// </summary>
    private static Mesh MeshOf(int vertices) => new Mesh { vertices = new Vector3[vertices] };

    /// <summary>A unit as a scene holds it: its renderer's components, then the unit with its configuration.</summary>
    private static T PlaceUnit<T>(UnitConfiguration config, Mesh mesh = null) where T : BaseUnit
    {
        var go = new GameObject("Unit");
        // Components added to an inactive object don't run Awake yet, so the unit activates only
        // at SetActive(true), when its configuration is already in place.
        go.SetActive(false);
        if (config.RenderType == RenderType.Mesh)
        {
            // Mesh units get 50 vertices unless the caller passes its own mesh, such as the
            // 24-vertex one the validator refuses.
            go.AddComponent<MeshFilter>().sharedMesh = mesh ?? MeshOf(50);
            go.AddComponent<MeshRenderer>();
        }
        else if (config.RenderType == RenderType.Sprite)
        {
            go.AddComponent<SpriteRenderer>();
        }
        else
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
        }
        T unit = go.AddComponent<T>();
        Fields.Set(unit, "configuration", config);
        go.SetActive(true);
        return unit;
    }

    /// <summary>
    /// Subscribes a listener that records each unit passed to the event, in order, and queues its
    /// removal for Dispose.
    /// </summary>
    private List<BaseUnit> Heard(Action<Action<BaseUnit>> add, Action<Action<BaseUnit>> remove)
    {
        var heard = new List<BaseUnit>();
        Action<BaseUnit> listener = heard.Add;
        add(listener);
        unsubscribe.Add(() => remove(listener));
        return heard;
    }

    [Fact]
    public void UnitsInASceneTakeTheirRendererKeepTheirRatioAndShowThePlaceholder()
    {
        var activated = Heard(a => EvmeraEvents.UnitActivated += a, a => EvmeraEvents.UnitActivated -= a);
        InPlayUnit world = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(3.88f, UnitRatio.Landscape));
        InMenuUnit menu = PlaceUnit<InMenuUnit>(Config<InMenuUnitConfiguration>(1f, UnitRatio.Portrait, RenderType.UI, WidthHeight.Height));

        // Both units are reported in placement order, each as soon as it is activated.
        Assert.Equal(new BaseUnit[] { world, menu }, activated);
        Assert.Equal(UnitType.InPlay, world.UnitType);
        Assert.IsType<MeshUnitRenderer>(world.Renderer);
        // A landscape unit is scaled to width 1 and height 9/16, about 0.5625.
        Assert.Equal(1f, world.transform.localScale.x, 3);
        Assert.Equal(9f / 16f, world.transform.localScale.y, 3);
        Material material = world.GetComponent<MeshRenderer>().sharedMaterial;
        Assert.Equal("ad_placeholder", material.mainTexture.name);
        Assert.Equal("AdUnlitShader", material.shader.name);

        Assert.Equal(UnitType.InMenu, menu.UnitType);
        Assert.Equal(UnitType.InMenu, menu.InMenuConfiguration.GetUnitType());
        Assert.IsType<UIUnitRenderer>(menu.Renderer);
        // The UI unit matches height at 250 units, so its portrait width is 250 × 9/16 = 140.625.
        Assert.Equal(new Vector2(250f * 9f / 16f, 250f), ((RectTransform)menu.transform).sizeDelta);
        Assert.Equal("AdUIShader", menu.GetComponent<Image>().material.shader.name);
    }

    [Fact]
    public void TheFactoryMakesEachKindOfUnitAndRefusesWhatItsRenderTypeCannotTake()
    {
        var meshConfig = Config<InPlayUnitConfiguration>(1f, UnitRatio.Box);
        var spriteConfig = Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite);
        var uiConfig = Config<InMenuUnitConfiguration>(1f, UnitRatio.Box, RenderType.UI);
        var landscape = new Texture2D(320, 180) { name = "default" };

        GameObject generated = UnitFactory.Create(meshConfig);
        Assert.StartsWith("AdUnit-", generated.name);
        // With no mesh given, the factory generates one with 25 vertices, which then passes
        // activation.
        Assert.Equal(25, generated.GetComponent<MeshFilter>().sharedMesh.vertexCount);
        Assert.True(generated.GetComponent<InPlayUnit>().IsActivated);
        Assert.Equal("Board", UnitFactory.Create(meshConfig, "Board").name);
        Assert.True(UnitFactory.Create(meshConfig, MeshOf(242)).GetComponent<BaseUnit>().IsActivated);
        Assert.Equal("Billboard", UnitFactory.Create(meshConfig, MeshOf(50), "Billboard").name);

        GameObject sprite = UnitFactory.Create(spriteConfig, landscape);
        Assert.IsType<SpriteUnitRenderer>(sprite.GetComponent<InPlayUnit>().Renderer);
        Assert.Equal("default", sprite.GetComponent<SpriteRenderer>().sprite.texture.name);
        // Size 2 sets the width; the landscape height is 2 × 9/16 = 1.125.
        Assert.Equal(new Vector3(2f, 1.125f, 1f), sprite.transform.localScale);
        Assert.Equal("Poster", UnitFactory.Create(spriteConfig, landscape, "Poster").name);
        Sprite square = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero);
        Assert.NotNull(UnitFactory.Create(uiConfig, square).GetComponent<InMenuUnit>());
        Assert.Equal("Banner", UnitFactory.Create(uiConfig, square, "Banner").name);

        // A texture given for a mesh unit, a mesh for a sprite unit and the 100×100 default
        // texture all yield null. The 320×180 texture above is accepted. Each refusal writes one
        // of the logs checked below.
        Assert.Null(UnitFactory.Create(meshConfig, square));
        Assert.Null(UnitFactory.Create(spriteConfig, MeshOf(50)));
        Assert.Null(UnitFactory.Create(spriteConfig, new Texture2D(100, 100)));
        Assert.Contains(Engine.Logs, l => l.message == "Impossible to set texture to Mesh render type");
        Assert.Contains(Engine.Logs, l => l.message == "Impossible to set mesh to Sprite render type");
        Assert.Contains(Engine.Logs, l => l.message == "Default texture did not pass validation");
    }

    [Fact]
    public void TheValidatorRefusesATooSmallSizeAndAMeshNotMadeByTheSdk()
    {
        var failed = Heard(a => EvmeraEvents.UnitActivationFailed += a, a => EvmeraEvents.UnitActivationFailed -= a);
        // Size 0 fails activation with the size error. The 24-vertex mesh in the next unit fails
        // with the generated-mesh error.
        InPlayUnit flat = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(0f, UnitRatio.Box));
        InPlayUnit foreign = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(1f, UnitRatio.Box), MeshOf(24));

        // Both units fail in placement order and neither counts as activated.
        Assert.Equal(new[] { flat, foreign }, failed);
        Assert.False(flat.IsActivated || foreign.IsActivated);
        Assert.Contains(Engine.Logs, l => l.type == LogType.Error && l.message.EndsWith("Size setting is invalid"));
        Assert.Contains(Engine.Logs, l => l.type == LogType.Error && l.message.EndsWith("Evmera generated mesh is required"));
    }

    [Fact]
    public void AdsAreRequestedForTheUnitsAndFadeInOverThePlaceholder()
    {
        MainCamera();
        var delivered = Heard(a => EvmeraEvents.AdDelivered += a, a => EvmeraEvents.AdDelivered -= a);
        InPlayUnit unit = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite));
        Material material = unit.GetComponent<SpriteRenderer>().sharedMaterial;
        Texture placeholder = material.mainTexture;
        // Turning on the texture transition makes the renderer keep the placeholder as a fade
        // source while the delivered image comes in.
        StartBehindTheKeyCheck(new JObject { ["isTextureTransitionEnabled"] = true });
        // Waits until the fade texture is set, which is also after the ad request has been
        // answered.
        Pump(() => material.GetTexture("_FadeTexture") != null);

        JObject request = LastBody("ad-request");
        // The access token comes from the login the test server answered for this session.
        Assert.Equal("session-1", (string)request["accessToken"]);
        JToken asked = request["adUnits"].Single();
        Assert.Equal(unit.Id, (int)asked["adUnitId"]);
        Assert.Equal("Sprite", (string)asked["renderType"]);
        Assert.Equal(1024, (int)asked["width"]);
        Assert.Equal(new[] { unit }, delivered);
        Assert.Equal("ad-" + unit.Id, unit.Ad.AdId);
        Assert.Equal(AdCreative.AdType.Image, unit.Ad.Descriptor.Kind);
        // Right after delivery the old placeholder is the fade texture and the new 4-pixel-wide
        // image is already the main texture, while the ad is still Loading.
        Assert.Same(placeholder, material.GetTexture("_FadeTexture"));
        Assert.Equal(4, material.mainTexture.width);
        Assert.Equal(UnitState.Loading, unit.Ad.State);

        // Runs 1.5 s of frames, enough for the transition to reach progress 1 and release the fade
        // texture.
        Engine.Run(1.5f);
        Assert.Equal(1f, material.GetFloat("_TransitionProgress"));
        Assert.Null(material.GetTexture("_FadeTexture"));
        Assert.Equal(1f, material.GetFloat("_WatermarkIsVisible"));
        // For size 2 and a 16:9 ratio the UV factor's y is 2 / (16/9) = 1.125.
        Assert.Equal(2f / (16f / 9f), material.GetVector("_MainTexUVFactor").y, 3);
        Assert.Same(material.mainTexture, unit.GetComponent<SpriteRenderer>().sprite.texture);
        Assert.Equal(UnitState.Showing, unit.Ad.State);
        // The rendered report is sent after the ad reaches Showing, so it is awaited separately.
        Pump(() => server.Requests.Any(r => r.Path == "/ad-rendered"));
        Assert.Equal(unit.Ad.AdId, (string)LastBody("ad-rendered")["adId"]);
    }

    [Fact]
    public void AViewedAdIsReportedAndItsViewSummarisedAfterTheDelay()
    {
        MainCamera();
        var viewed = Heard(a => EvmeraEvents.UnitViewed += a, a => EvmeraEvents.UnitViewed -= a);
        var completed = Heard(a => EvmeraEvents.AdCompleted += a, a => EvmeraEvents.AdCompleted -= a);
        int activated = 0;
        Action onActivated = () => activated++;
        EvmeraEvents.EvmeraSessionActivated += onActivated;
        unsubscribe.Add(() => EvmeraEvents.EvmeraSessionActivated -= onActivated);
        InPlayUnit unit = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite));
        // A 2 s summary delay keeps the wait for the post-impression summary short.
        StartBehindTheKeyCheck(new JObject { ["postImpressionSummaryDelay"] = 2 });
        // The stage impression is awaited. The ad-impression body read next is expected to exist
        // by then.
        Pump(() => server.Requests.Any(r => r.Path == "/stage-impression"));

        Assert.Equal(1, activated);
        JObject impression = LastBody("ad-impression");
        Assert.Equal(unit.Ad.AdId, (string)impression["adId"]);
        // The placement id is the unit's GameObject name, "Unit", from PlaceUnit.
        Assert.Equal("Unit", (string)impression["adPlacementId"]);
        Assert.Equal(4, (int)impression["fovCoverage"]);
        Assert.Equal(100, (int)impression["lightCondition"]);
        Assert.Equal(unit.Ad.AdId, (string)LastBody("stage-impression")["adId"]);
        Assert.Equal(new[] { unit }, viewed);

        // The summary comes after the configured delay, so totalViewTime should be close to 2000
        // ms, within 1990 to 2100.
        Pump(() => server.Requests.Any(r => r.Path == "/post-impression-summary"));
        JToken summary = LastBody("post-impression-summary")["impressions"].Single();
        Assert.Equal(unit.Ad.AdId, (string)summary["adId"]);
        Assert.InRange((long)summary["totalViewTime"], 1990, 2100);
        Assert.Equal((long)summary["totalViewTime"], (long)summary["lengthOfRegisteredViewSegment"]);
        Assert.Equal(4, (int)summary["maxFOV"]);
        Assert.Equal(new[] { unit }, completed);
        Assert.Contains("\"averageExposedArea\":0.04,", unit.Ad.Log.Summarize());
    }

    [Fact]
    public void AWebAdShowsTheAndroidViewsTextureAndAPlayersTapOnItsLinkOpensAfterTheDialog()
    {
        MainCamera();
        InPlayUnit still = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite));
        // Moves the non-interactive unit up to y = 3 so the two units occupy different screen
        // areas.
        still.transform.position = new Vector3(0f, 3f, 0f);
        var config = Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite);
        // Only this unit allows interaction, so only taps on it should reach the web view.
        config.Behavior = new UnitBehavior { AllowInteraction = true };
        InPlayUnit unit = PlaceUnit<InPlayUnit>(config);
        // Started here, before StartBehindTheKeyCheck reuses it, so the markup is set before any
        // ad is served.
        server = AdServer.Start();
        server.AdMarkup = "<a href=\"https://shop.example/item\">Buy</a>";
        StartBehindTheKeyCheck();
        Pump(() => unit.Ad != null && unit.Ad.State == UnitState.Showing && still.Ad.State == UnitState.Showing);

        Android.EvmeraWebView java = Android.EvmeraWebView.Last;
        Assert.NotNull(java.Context);
        // The Android view is sized to the landscape request width of 1024 with height 1024 × 9/16
        // = 576.
        Assert.Equal((1024, 576), (java.Width, java.Height));
        Assert.Equal(server.AdMarkup, java.Html);
        Assert.Equal(1, java.Draws);
        Material material = unit.GetComponent<SpriteRenderer>().sharedMaterial;
        Assert.Equal("com.Unity.android.1024x576OES.Texture", material.mainTexture.name);
        AdViewBase view = SdkBootstrap.GetAdPresenter().GetView(unit.Ad);
        Assert.Same(material.mainTexture, view.Thumbnail());
        // Just over 3 s of frames passes, after which the view has drawn once more.
        Engine.Run(3.1f);
        Assert.Equal(2, java.Draws);

        // These two points hit no interactive unit: no touch reaches the view and no URL opens.
        Tap(new Vector3(100f, 960f));
        Tap(new Vector3(540f, 1536f));
        Assert.Empty(java.Touches);
        Assert.Empty(Engine.OpenedUrls);
        Tap(new Vector3(444f, 906f));
        // The screen tap at (444, 906) arrives as the point (256, 432) in the 1024×576 view's
        // pixels. The link's URL goes through the native redirection dialog and is opened after
        // it.
        Assert.Equal(new Vector2(256f, 432f), java.Touches.Single());
        Assert.Equal("https://shop.example/item", GlBridge.LastRedirectionUrl);
        Assert.Equal(new[] { "https://shop.example/item" }, Engine.OpenedUrls);
        // The interaction is reported with the destination URL as a stage action.
        Pump(() => server.Requests.Any(r => r.Path == "/stage-action"));
        JObject action = LastBody("stage-action");
        Assert.Equal(unit.Ad.AdId, (string)action["adId"]);
        Assert.Equal("AdInteracted", (string)action["stageAction"]);
        Assert.Equal("https://shop.example/item", (string)action["destinationUrl"]);
    }

    /// <summary>A player's tap: the mouse (or a finger) pressed at the screen point for a frame.</summary>
    private static void Tap(Vector3 at)
    {
        // Pressing then stepping one frame lets Update see the button down before it is released.
        Engine.Press(KeyCode.Mouse0, at);
        Engine.Step();
        Engine.Release(KeyCode.Mouse0);
    }

    [Fact]
    public void LeavingTheSceneClosesTheAdsOfItsUnitsAndTheirViewsStopDrawing()
    {
        InPlayUnit unit = null;
        // The unit is created when the Level scene loads, so it belongs to that scene and is
        // destroyed when the scene is unloaded.
        Engine.AddScene("Level", () =>
        {
            MainCamera();
            unit = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite));
        });
        Engine.AddScene("Menu", () => { });
        Engine.Start("Level");
        server = AdServer.Start();
        server.AdMarkup = "<p>Ad</p>";
        StartBehindTheKeyCheck();
        Pump(() => unit.Ad != null && unit.Ad.State == UnitState.Showing);
        WebViewAd ad = unit.Ad;
        AdViewBase view = SdkBootstrap.GetAdPresenter().GetView(ad);
        Android.EvmeraWebView java = Android.EvmeraWebView.Last;

        SceneManager.LoadScene("Menu");
        Engine.Step();
        // Draw and update counts are read after the frame that loads Menu, so the asserts below
        // check that nothing more is drawn or updated afterwards.
        int draws = java.Draws;
        int updates = java.Updates;
        Engine.Run(3.1f);

        // Unity's overloaded == makes a destroyed component equal null, which Assert.Null would
        // not detect.
        Assert.True(unit == null);
        Assert.Equal(UnitState.Hidden, ad.State);
        Assert.Null(view.Thumbnail());
        Assert.True(java.Destroyed);
        Assert.Equal((draws, updates), (java.Draws, java.Updates));
    }

    [Fact]
    public void WhereNoPlatformWebViewDrawsAWebAdShowsABlankOfItsSize()
    {
        // On a desktop player no platform web view is used, so the presenter falls back to a
        // TouchEventInjector view.
        Application.platform = RuntimePlatform.OSXPlayer;
        InPlayUnit unit = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Portrait, RenderType.Sprite));
        server = AdServer.Start();
        server.AdMarkup = "<p>Ad</p>";
        StartBehindTheKeyCheck();
        Pump(() => unit.Ad != null && unit.Ad.State == UnitState.Showing);

        Assert.IsType<Evmera.Ads.TouchEventInjector>(SdkBootstrap.GetAdPresenter().GetView(unit.Ad));
        Texture shown = unit.GetComponent<SpriteRenderer>().sprite.texture;
        // The blank matches the portrait unit's size: 576 × 1024, the landscape size turned on its
        // side.
        Assert.Equal((576, 1024), (shown.width, shown.height));
    }

    [Fact]
    public void TheViewportCheckerReportsUnitsEnteringAndLeavingTheViewAndFarUnitsWaitForTheCamera()
    {
        Camera camera = MainCamera();
        // With lazy loading, units out of the camera's view get no ad until they come into view.
        EvmeraSettings.IsLazyLoadAllowed = true;
        var entered = Heard(ViewPortChecker.AddUnitEnteredListener, ViewPortChecker.RemoveUnitEnteredListener);
        var exited = Heard(ViewPortChecker.AddUnitExitedListener, ViewPortChecker.RemoveUnitExitedListener);
        InPlayUnit near = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite));
        InPlayUnit far = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite));
        // At x = 40 this unit is outside the view of the camera at the origin.
        far.transform.position = new Vector3(40f, 0f, 0f);
        StartBehindTheKeyCheck();
        Pump(() => near.Ad != null && near.Ad.State == UnitState.Showing);

        Assert.Null(far.Ad);
        Assert.Equal(new[] { near }, entered);
        // The near unit's on-screen rectangle is 384 by 216, a 16:9 shape.
        Assert.Equal(new Rect(348f, 852f, 384f, 216f), near.Ad.ScreenRect);

        camera.transform.position = new Vector3(40f, 0f, -10f);
        // After the camera moves, 1.05 s of frames lets the checker notice the near unit has left.
        Engine.Run(1.05f);
        Assert.Equal(new[] { near }, exited);
        Pump(() => far.Ad != null && far.Ad.State == UnitState.Showing);
        Assert.Equal(new[] { near, far }, entered);
        // One request is made for each unit: the far unit's is sent only once it enters the view.
        Assert.Equal(2, server.Requests.Count(r => r.Path == "/ad-request"));
    }

    [Fact]
    public void AUiAdsPixelsAreReadBackThreeSnapshotsLateThroughTheNativeOrUnitysReadback()
    {
        GameObject go = UnitFactory.Create(Config<InMenuUnitConfiguration>(1f, UnitRatio.Box, RenderType.UI));
        BaseUnit unit = go.GetComponent<BaseUnit>();
        // A hand-made ad with Fill 0.5 lets the test see the readback set Fill to 0.
        unit.Ad = new UnifiedAd(new AdSessionData(unit.Id, "ad-1", "Menu")) { Unit = unit, Fill = 0.5f };
        var source = new UnitDataSource();
        source.DrawRenderers(new List<UnitRenderer> { unit.Renderer }, null);
        var answers = new List<AdBase[]>();
        // The same run is repeated on an OpenGL ES 3 device and on Vulkan.
        foreach (GraphicsDeviceType device in new[] { GraphicsDeviceType.OpenGLES3, GraphicsDeviceType.Vulkan })
        {
            SystemInfo.graphicsDeviceType = device;
            for (int frame = 0; frame < 3; frame++)
            {
                Engine.Step();
                // Each frame takes a snapshot request. The answer for a snapshot comes three
                // frames later, so each device run yields one answer, and Flush ends it before the
                // device changes.
                source.RequestContexts(ads => answers.Add(ads.ToArray()));
            }
            source.Flush();
        }
        // Puts back the static device type so later tests don't run as Vulkan.
        SystemInfo.graphicsDeviceType = GraphicsDeviceType.OpenGLES3;

        // One answer per device, each holding only this unit's ad.
        Assert.Equal(2, answers.Count);
        Assert.All(answers, ads => Assert.Same(unit.Ad, ads.Single()));
        Assert.Equal(0f, unit.Ad.Fill);
    }
}
