using DanielLochner.Assets.SimpleScrollSnap;
using ExaGames.Common.TimeBasedLifeSystem;
using GoogleMobileAds.Api;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeScreenTests
{
    // Creates T on a new inactive object, sets its fields as a scene would, then activates it.
    private static T Make<T>(params (string name, object value)[] fields) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        foreach (var field in fields)
        {
            Fields.Set(component, field.name, field.value);
        }
        go.SetActive(true);
        return component;
    }

    private static GameObject Hidden(string name = "Hidden")
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    private static TextMeshProUGUI Label()
    {
        var parent = new GameObject("Parent");
        var label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.transform.SetParent(parent.transform);
        return label;
    }

    // The loader, fader and saved data the home screen goes through, with the level scenes.
    private static void Loader(int level)
    {
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        Engine.AddScene(SceneName.SELECT_LEVEL, () => { });
        Engine.AddScene(SceneName.STICK_CLASH, () => { });
        for (int i = 1; i <= 12; i++)
        {
            Engine.AddScene(i < 10 ? "level0" + i : "level" + i, () => { });
        }
        Make<GameController>().playerData.level = level;
        Make<UIController>(("fader", Hidden("Fader")));
        Make<SceneMgr>();
        Make<ManagerAds>(("apiInfor", new ApiInfor { IsUseReward = true, IsUseInterstitial = true, RewardId = "rewarded", InterstitialId = "interstitial" }));
        Make<SaveData>();
        Engine.Step();
    }

    private static MainMenuManager Menu(int level, bool isHome, bool isWin, int winGold = 0)
    {
        Loader(level);
        MainMenuManager.isHome = isHome;
        MainMenuManager.isWin = isWin;
        MainMenuManager.collectedWinGold = winGold;
        string[] objects = { "completedObjects", "failedObject", "playButton", "tapToPlayButton", "confetti", "doubleReward", "dailyRewardPopup", "boxGroupPanel", "specialOfferPopup" };
        string[] texts = { "doubleRewardText", "timePackOfferText", "levelText", "magnetTimeRewardText", "coinAdsText" };
        var fields = new (string, object)[objects.Length + texts.Length];
        for (int i = 0; i < objects.Length; i++)
        {
            fields[i] = (objects[i], Hidden(objects[i]));
        }
        for (int i = 0; i < texts.Length; i++)
        {
            fields[objects.Length + i] = (texts[i], Label());
        }
        return Make<MainMenuManager>(fields);
    }

    private static GameObject Field(MainMenuManager menu, string name)
    {
        return (GameObject)typeof(MainMenuManager).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(menu);
    }

    [Theory]
    [InlineData(true, false, true, false, false)]
    [InlineData(false, true, false, true, false)]
    [InlineData(false, false, false, false, true)]
    public void MenuShowsTheResultOfTheLastLevel(bool isHome, bool isWin, bool tapToPlay, bool completed, bool failedWithOffer)
    {
        Engine.Reset();
        MainMenuManager menu = Menu(7, isHome, isWin, 100);

        Assert.Equal("LEVEL 7", ((TextMeshProUGUI)typeof(MainMenuManager).GetField("levelText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(menu)).text);
        Assert.Equal(tapToPlay, Field(menu, "tapToPlayButton").activeSelf);
        Assert.Equal(completed, Field(menu, "completedObjects").activeSelf && Field(menu, "confetti").activeSelf && Field(menu, "doubleReward").activeSelf);
        Assert.Equal(failedWithOffer, Field(menu, "failedObject").activeSelf && Field(menu, "specialOfferPopup").activeSelf);
    }

    [Fact]
    public void DailyRewardOpensOnTheFirstVisitOfTheDayOnly()
    {
        Engine.Reset();
        MainMenuManager menu = Menu(1, true, false);
        GameObject daily = Field(menu, "dailyRewardPopup");
        Assert.True(daily.activeSelf);

        daily.SetActive(false);
        menu.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);
        Assert.False(daily.activeSelf);
    }

    [Fact]
    public void TimePackCountsDownItsDay()
    {
        Engine.Reset();
        MainMenuManager menu = Menu(1, true, false);
        var text = (TextMeshProUGUI)typeof(MainMenuManager).GetField("timePackOfferText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(menu);
        Engine.Run(0.1f);
        Assert.Equal("23:59:59", text.text);
        Engine.Run(2f);
        Assert.Equal("23:59:57", text.text);
    }

    [Theory]
    [InlineData("play", "level04")]
    [InlineData("stick", "StickClash")]
    [InlineData("select", "SelectLevel")]
    [InlineData("skip", "level05")]
    public void MenuButtonsLoadTheirScene(string button, string scene)
    {
        Engine.Reset();
        MainMenuManager menu = Menu(4, true, false);
        switch (button)
        {
            case "play": menu.PlayGame(true); break;
            case "stick": menu.PlayStickClashMode(); break;
            case "select": menu.SelectLevelButtonClick(); break;
            case "skip": menu.SkipLevelAds(); break;
        }
        Engine.Run(1f);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    // The kept object that flies ad rewards to their counters: hidden templates, targets, the magnet.
    private static AddingItemsAds Flying()
    {
        GameObject go = Hidden("Flying");
        AddingItemsAds adding = go.AddComponent<AddingItemsAds>();
        go.AddComponent<SoundManager>();
        foreach (string item in new[] { "heart", "coin", "magnet" })
        {
            GameObject template = Hidden(item + "Flying");
            template.AddComponent<Animator>();
            template.transform.SetParent(go.transform);
            Fields.Set(adding, item + "Flying", template);
            Fields.Set(adding, item + "Target", new GameObject(item + "Target").transform);
        }
        Fields.Set(adding, "content", new GameObject("Content"));
        new GameObject("FlyingMagnet").AddComponent<FlyingMagnet>();
        go.SetActive(true);
        return adding;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdRewardsFlyToTheirCountersAndAreCreditedOnArrivalOnlyWhenTheAdFills(bool noFill)
    {
        Engine.Reset();
        MobileAds.NoFill = noFill;
        MainMenuManager menu = Menu(1, false, true, 120);
        Transform flights = Flying().transform;
        menu.GetCoinsAds();
        menu.GetHeartAds();
        menu.GetMagnetAds();
        menu.DoubleRewardAds();
        Assert.Equal(noFill ? 3 : 6, flights.childCount);
        Assert.Equal(noFill ? 0 : 120, SaveData.Instance.Coin);
        Assert.Equal(0, SaveData.Instance.Heart);
        Assert.Equal(noFill ? 0 : 1, SaveData.Instance.Magnet);
        Assert.Equal(noFill, Field(menu, "doubleReward").activeSelf);

        Engine.Run(0.8f);
        Assert.Equal(noFill ? 0 : 620, SaveData.Instance.Coin);
        Assert.Equal(noFill ? 0 : 1, SaveData.Instance.Heart);
        Engine.Run(1.1f);
        Assert.Equal(noFill ? 0 : 620, SaveData.Instance.Coin);
        Assert.Equal(noFill ? 0 : 1, SaveData.Instance.Magnet);
        Assert.Equal(noFill, GameObject.Find("FlyingMagnet") != null);
        Assert.Equal(3, flights.childCount);
    }

    [Fact]
    public void BoxGroupTogglesOnceAFrameAndLinksAndRestoreGoOut()
    {
        Engine.Reset();
        MainMenuManager menu = Menu(1, true, false);
        Make<IAPManager>();
        menu.BoxGroupButtonClick();
        menu.BoxGroupButtonClick();
        Assert.True(Field(menu, "boxGroupPanel").activeSelf);
        Engine.Step();
        menu.BoxGroupButtonClick();
        Assert.False(Field(menu, "boxGroupPanel").activeSelf);

        menu.OpenURL("https://example.com/more");
        menu.RestoreIAP();
        Assert.Contains("https://example.com/more", Engine.OpenedUrls);
        Assert.Contains(Engine.Logs, l => l.message.Contains("RestorePurchases"));
    }

    [Fact]
    public void LoadSceneGoesBehindTheFaderRaisesTheLevelOnlyUpAndRefusesOverlaps()
    {
        Engine.Reset();
        Loader(5);
        GameController game = GameController.ShareInstance;
        SceneMgr.Instance.LoadScene(9);
        SceneMgr.Instance.LoadScene(3);
        Assert.True(GameObject.Find("Fader").activeSelf);
        Engine.Run(0.8f);
        Assert.NotEqual("level09", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("level09", SceneManager.GetActiveScene().name);
        Assert.Equal(9, game.playerData.level);
        Assert.Equal(9, game.SceneName);
    }

    [Fact]
    public void LoadSceneHomeLoadsTheMainMenuAndLeavesTheLevel()
    {
        Engine.Reset();
        Loader(5);
        GameController game = GameController.ShareInstance;
        SceneMgr.Instance.LoadSceneHome();
        Engine.Run(1f);
        Assert.Equal(SceneName.MAIN_MENU, SceneManager.GetActiveScene().name);
        Assert.Equal(5, game.playerData.level);
    }

    [Fact]
    public void FaderGoesToBlackAndBack()
    {
        Engine.Reset();
        Animator animator = new GameObject("Fader").AddComponent<Animator>();
        TransitionFX fader = Make<TransitionFX>(("animator", animator));
        fader.StartFade();
        Assert.True(animator.GetBool("GoToBlack"));
        fader.EndFade();
        Assert.False(animator.GetBool("GoToBlack"));
    }

    [Fact]
    public void SelectLevelPanelUnlocksCompletedLevelsAndPagesOneAtATime()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("_win0", 1);
        PlayerPrefs.SetInt("_win1", 1);
        Make<DataGlobal>();
        var items = new ItemSelectLevelController[3];
        var locks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            locks[i] = new GameObject("Lock");
            items[i] = Make<ItemSelectLevelController>(("lockObject", locks[i]));
        }
        var content = new GameObject("Content").AddComponent<RectTransform>();
        for (int i = 0; i < 6; i++)
        {
            var page = new GameObject("Page").AddComponent<RectTransform>();
            page.SetParent(content);
            page.anchoredPosition = new Vector2(i * 100, 0);
        }
        var scroll = new GameObject("Scroll");
        scroll.AddComponent<ScrollRect>().content = content;
        var snap = scroll.AddComponent<SimpleScrollSnap>();
        Button left = Make<Button>(), right = Make<Button>();
        left.transform.SetParent(new GameObject("L").transform);
        right.transform.SetParent(new GameObject("R").transform);
        TextMeshProUGUI progress = Label();
        SelectLevelPanel panel = Make<SelectLevelPanel>(("itemSelectLevel", items), ("levelProgressText", progress), ("arrowPageLeftButton", left), ("arrowPageRightButton", right), ("simple", snap));

        Assert.False(locks[0].activeSelf || locks[1].activeSelf);
        Assert.True(locks[2].activeSelf);
        Assert.StartsWith("Your Progress: 3.33", progress.text);

        panel.CheckArrow();
        Assert.False(left.transform.parent.gameObject.activeSelf);
        right.onClick.Invoke();
        panel.CheckArrow();
        right.onClick.Invoke();
        panel.CheckArrow();
        Assert.Equal(2, snap.HorizontalPage);
        Assert.True(left.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void LevelPageShowsOnePageAndItsBulletWithoutDrift()
    {
        Engine.Reset();
        var pages = new[] { new GameObject("P0"), new GameObject("P1"), new GameObject("P2") };
        var bullets = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            bullets[i] = new GameObject("B" + i);
            new GameObject("Dot").transform.SetParent(bullets[i].transform);
        }
        GameObject next = new GameObject("N"), previous = new GameObject("P");
        LevelPage levelPage = Make<LevelPage>(("levelPages", pages), ("bullets", bullets), ("buttonN", next), ("buttonP", previous));
        Assert.False(previous.activeSelf);

        levelPage.btnNext();
        levelPage.btnNext();
        levelPage.btnNext();
        levelPage.btnPreview();
        Assert.True(pages[1].activeSelf && !pages[0].activeSelf && !pages[2].activeSelf);
        Assert.True(bullets[1].transform.GetChild(0).gameObject.activeSelf && !bullets[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(new[] { 2f, 0f, 2f }, System.Array.ConvertAll(bullets, b => b.transform.localScale.x));
        Assert.True(next.activeSelf && previous.activeSelf);
    }

    [Theory]
    [InlineData(0, true, "level04", 0)]
    [InlineData(5, false, "level04", 3)]
    [InlineData(9, false, "level04", 1)]
    public void LevelButtonShowsLockAndStarsAndLoadsItsLevel(int saved, bool locked, string scene, int stars)
    {
        Engine.Reset();
        Loader(1);
        PlayerPrefs.SetInt("level4", saved);
        GameObject[] star = { Hidden(), Hidden(), Hidden() };
        Button button = Make<Button>();
        GameObject lockObj = Hidden();
        selectLevel item = Make<selectLevel>(("button", button), ("lockObj", lockObj), ("lvText", new GameObject().AddComponent<Text>()), ("star1", star[0]), ("star2", star[1]), ("star3", star[2]));
        item.level = 4;
        item.Init(3);
        Engine.Step();
        button.onClick.Invoke();
        Engine.Run(1f);

        Assert.Equal(locked, lockObj.activeSelf);
        Assert.Equal(stars, System.Array.FindAll(star, s => s.activeSelf).Length);
        Assert.Equal(locked, SceneManager.GetActiveScene().name != scene);
    }

    [Theory]
    [InlineData(LevelType.NORMAL, 3, "n2")]
    [InlineData(LevelType.BOSS, 5, "r1")]
    [InlineData(LevelType.CHEST, 8, "c0")]
    public void LevelNoteShowsItsTypeAndProgress(LevelType type, int level, string sprite)
    {
        Engine.Reset();
        PlayerPrefs.SetInt("level", 5);
        Make<WorldProgress>();
        Sprite[] Sprites(string name) => new[] { new Sprite { name = name + 0 }, new Sprite { name = name + 1 }, new Sprite { name = name + 2 } };
        LevelNote note = Make<LevelNote>(("normal", Sprites("n")), ("rescue", Sprites("r")), ("coin", Sprites("c")), ("level", level));
        note.gameObject.AddComponent<Image>();
        note.UpdateImage(type, 1);
        Assert.Equal(sprite, note.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void LevelInfoShowsTheCostAndPlaysOnceForCoinsAndALife()
    {
        Engine.Reset();
        Loader(1);
        Make<LevelDataConfig>().levelIndex = 2;
        Make<LevelDataManager>().levelsData.AddRange(new[] { new LevelProgressInfo { coinCost = 100 }, new LevelProgressInfo { coinCost = 300 } });
        Text cost = new GameObject().AddComponent<Text>(), title = new GameObject().AddComponent<Text>();
        LevelInfo info = Make<LevelInfo>(("livesManager", new GameObject().AddComponent<LivesManager>()), ("levelText", title), ("costText", cost));
        Assert.Equal("300", cost.text);
        Assert.Equal("Level 2", title.text);

        info.OnPressPlayButton();
        SaveData.Instance.AddedCoin(500, false);
        info.OnPressPlayButton();
        info.OnPressPlayButton();
        Engine.Run(1f);
        Assert.Equal("level02", SceneManager.GetActiveScene().name);
        Assert.Equal(200, SaveData.Instance.Coin);
    }

    [Fact]
    public void ScrollViewShowsTheMapOrTheRandomLevels()
    {
        Engine.Reset();
        testScrollview view = Make<testScrollview>();
        var content = new GameObject("Content");
        content.transform.SetParent(view.transform);
        GameObject map = new GameObject("Panel_map0"), random = new GameObject("randomScroll");
        map.transform.SetParent(content.transform);
        random.transform.SetParent(content.transform);
        view.btn();
        Assert.True(map.activeSelf && !random.activeSelf);
        PlayerPrefs.SetInt("level11", 1);
        view.btn();
        Assert.True(!map.activeSelf && random.activeSelf);
    }

    [Fact]
    public void SettingsPopupOpensAndClosesAfterTheLevelSettles()
    {
        Engine.Reset();
        GameObject popup = Hidden("Popup");
        popup.transform.localScale = Vector3.zero;
        SettingStartGame setting = Make<SettingStartGame>(("popSetting", popup));
        setting.Setting();
        Assert.False(popup.activeSelf);
        Engine.Run(1.6f);
        setting.Setting();
        Engine.Run(0.6f);
        Assert.True(popup.activeSelf);
        Assert.Equal(1f, popup.transform.localScale.x, 3);
        setting.btnXSetting();
        Assert.False(popup.activeSelf);
        Assert.True(setting.gameObject.activeSelf);
    }

    [Fact]
    public void ToastShowsItsMessageThenHidesAndCallsBack()
    {
        Engine.Reset();
        Text text = new GameObject().AddComponent<Text>();
        GameObject panel = Hidden("Toast");
        bool called = false;
        Make<ToastMgr>(("toastText", text), ("panel", panel)).Show("Not enough coins", () => called = true);
        Assert.True(panel.activeSelf);
        Assert.Equal("Not enough coins", text.text);
        Engine.Run(2.1f);
        Assert.False(panel.activeSelf);
        Assert.True(called);
    }

    [Fact]
    public void SmallHelpersDoWhatTheirNamesSay()
    {
        Engine.Reset();
        Text tipText = new GameObject().AddComponent<Text>();
        randomTip tip = Make<randomTip>(("tip", new[] { "Jump!" }), ("textTip", tipText));
        Engine.Step();
        Assert.Same(tip, randomTip.Instance);
        Assert.Equal("Jump!", tipText.text);

        Button back = Make<Button>();
        back.gameObject.AddComponent<AndroidBackButton>();
        int presses = 0;
        back.onClick.AddListener(() => presses++);
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(1, presses);

        GameObject labelObject = Hidden();
        TextMeshProUGUI label = labelObject.AddComponent<TextMeshProUGUI>();
        labelObject.AddComponent<UICustomLocalize>().key = "PLAY";
        labelObject.SetActive(true);
        Engine.Step();
        Assert.Equal(Loc.Get("PLAY"), label.text);

        PlayerPrefs.SetInt("FBLifeMaleTheme", 1);
        Sprite male = new Sprite();
        GameObject themed = Hidden();
        themed.AddComponent<Image>();
        Fields.Set(themed.AddComponent<ThemesImage>(), "themesImages", new[] { new Sprite(), male });
        themed.SetActive(true);
        Assert.Same(male, themed.GetComponent<Image>().sprite);

        GameObject variant = Hidden();
        Make<WithActive>(("listGameObj", new[] { variant }));
        Assert.True(variant.activeSelf);
    }

    [Fact]
    public void MenuAnimationsPlayAndRepeat()
    {
        Engine.Reset();
        SkeletonGraphic boy = new GameObject("Boy").AddComponent<SkeletonGraphic>();
        Make<RandomAnimPlayer>(("playerFire", boy), ("timeMin", 3f), ("timeMax", 3f));
        Engine.Run(3.1f);
        Assert.Equal("excessive", boy.AnimationState.GetCurrent(0).Animation.Name);
        Engine.Run(1.5f);
        Assert.Equal("idle", boy.AnimationState.GetCurrent(0).Animation.Name);
        Engine.Run(1.5f);
        Assert.Equal("excessive", boy.AnimationState.GetCurrent(0).Animation.Name);

        AnimButton button = Make<AnimButton>(("start", Vector3.one), ("end", new Vector3(1.2f, 1.2f, 1f)), ("time", 0.5f));
        Engine.Run(0.5f);
        Assert.Equal(1.2f, button.transform.localScale.x, 2);
        Engine.Run(0.5f);
        Assert.Equal(1f, button.transform.localScale.x, 2);

        var icon = new GameObject("Icon").AddComponent<RectTransform>();
        Make<itemMoreGame>(("_rect", icon));
        Engine.Run(2.15f);
        Assert.NotEqual(0f, icon.localEulerAngles.z);
    }
}
