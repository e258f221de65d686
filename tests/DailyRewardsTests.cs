/*
 * Drives the reward and retention screens through their buttons and public methods. It then checks
 * coins, saved prefs, texts, sprites and which objects are active. Each test resets the engine,
 * builds the shared singletons with Services, and builds the screen under test with Calendar,
 * DailyScreen, Achievements or Dice. All of these go through Make, so private fields hold their
 * values before the object first activates. Time-driven behaviour is advanced with Engine.Step,
 * Engine.Run or the local Wait loop. Results therefore depend on which prefs are written before a
 * screen is built and on how much simulated time has passed.
 */
using System;
using System.Linq;
using System.Reflection;
using AppsFlyerSDK;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyRewardsTests
{
    // Creates T on a new inactive object, gives each empty engine-typed field a new object as the
    // scene's references would, sets the named fields, then activates it.
    internal static T Make<T>(params (string name, object value)[] fields) where T : Component
    {
        // The object stays inactive while fields are filled, so the component's activation
        // callbacks only run once it is configured.
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        // The RectTransform is added before the component, so code that casts transform to
        // RectTransform finds one, as the dice slots below do.
        go.AddComponent<RectTransform>();
        T component = go.AddComponent<T>();
        foreach (var field in fields)
        {
            Fields.Set(component, field.name, field.value);
        }
        // Fill runs after the named fields are set, so only fields still empty get a fresh object
        // and the explicit values survive.
        Fields.Fill(component);
        go.SetActive(true);
        return component;
    }

    /// <summary>
    /// Unlike Make, these components go on active objects with no field setup; they only fill array
    /// fields whose elements need to exist.
    /// </summary>
    private static T[] Many<T>(int count) where T : Component
    {
        return Enumerable.Range(0, count).Select(i => new GameObject(typeof(T).Name + i).AddComponent<T>()).ToArray();
    }

    /// <summary>
    /// Plain active objects for array fields of GameObject type, such as notice markers, boxes and
    /// buttons.
    /// </summary>
    private static GameObject[] Objects(int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject("Object" + i)).ToArray();
    }

    /// <summary>
    /// Builds the singletons the screens reach for: ads with a rewarded unit enabled, save data,
    /// sound, the everyday reward notices and a game manager.
    /// </summary>
    private static void Services()
    {
        Make<ManagerAds>(("apiInfor", new ApiInfor { IsUseReward = true, RewardId = "rewarded" }));
        Make<SaveData>();
        Make<SoundManager>();
        Make<DailyRewardUsingEveryDay>(("rewardNotices", Objects(3)));
        var gameManager = new GameObject("GameManager");
        gameManager.SetActive(false);
        // Disabling the GameManager component stops its Update and OnEnable, though activating the
        // object still runs its Awake.
        gameManager.AddComponent<GameManager>().enabled = false;
        gameManager.SetActive(true);
        // One step lets the Start methods of these services run before any screen is built.
        Engine.Step();
    }

    /// <summary>
    /// A seven-day calendar whose current day is written to prefs before the panel exists, so the
    /// panel reads it when it wakes.
    /// </summary>
    private static DailyRewards Calendar(int day)
    {
        PlayerPrefs.SetInt("days_From_Start", day);
        var content = new GameObject("Content");
        var cells = new DayOfReward[7];
        for (int i = 0; i < 7; i++)
        {
            // Days are numbered 1 to 7 and only the second cell uses reward type 2; every other
            // cell uses type 1.
            cells[i] = Make<DayOfReward>(("idDay", i + 1), ("typeReward", i == 1 ? 2 : 1));
            cells[i].transform.SetParent(content.transform);
        }
        var panel = Make<DailyRewards>(("listDay", cells));
        // Cycling the parent off and on re-enables every cell now that it is parented and the
        // panel exists.
        content.SetActive(false);
        content.SetActive(true);
        return panel;
    }

    [Fact]
    public void DailyLogin_ClaimGivesTheDaysRewardAndAdvancesTheDay()
    {
        Engine.Reset();
        Services();
        DailyRewards panel = Calendar(3);
        DayOfReward[] cells = Fields.Get<DayOfReward[]>(panel, "listDay");

        // On day 3, day 2 already shows the rewarded frame and day 3 shows the claimable frame.
        Assert.Same(cells[1].rewardedFrameSprite, Fields.Get<Image>(cells[1], "frameReward").sprite);
        Assert.Same(cells[2].canRewardFrameSprite, Fields.Get<Image>(cells[2], "frameReward").sprite);
        Assert.Equal("+600", Fields.Get<TMPro.TextMeshProUGUI>(cells[2], "countRewardCoin").text);

        Fields.Get<Button>(panel, "btnClaim").onClick.Invoke();
        // The claim pays the 600 shown on day 3's label and moves the saved day from 3 to 4.
        Assert.Equal(600, SaveData.Instance.Coin);
        Assert.Equal(4, PlayerPrefs.GetInt("days_From_Start"));
        // Once 4.1 seconds have passed, the free button is showing.
        Engine.Run(4.1f);
        Assert.True(Fields.Get<Button>(panel, "getFree").gameObject.activeSelf);

        // Day 7 is the last cell: claiming it adds 1000 (1600 − 600), and after 0.6 seconds the
        // day wraps back to 1 and the panel hides.
        PlayerPrefs.SetInt("days_From_Start", 7);
        panel.Claim();
        Assert.Equal(1600, SaveData.Instance.Coin);
        Engine.Run(0.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("days_From_Start"));
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void DailyLogin_ClaimX2ByAdDoublesTheReward()
    {
        Engine.Reset();
        Services();
        DailyRewards panel = Calendar(1);

        // The ad-doubled claim on day 1 pays 400, which is twice a 200 base, and advances the day
        // to 2.
        Fields.Get<Button>(panel, "btnClaimX2").onClick.Invoke();
        Assert.Equal(400, SaveData.Instance.Coin);
        Assert.Equal(2, PlayerPrefs.GetInt("days_From_Start"));

        // Day 7 doubled adds 2000 (2400 − 400), twice the 1000 the plain claim gives on that day.
        PlayerPrefs.SetInt("days_From_Start", 7);
        panel.ClaimX2();
        Assert.Equal(2400, SaveData.Instance.Coin);
    }

    /// <summary>
    /// Builds the popup, home and item-effect singletons that Stamina calls, then the daily screen
    /// with 8 boxes, 7 locks and day images, and 8 box animators.
    /// </summary>
    private static Stamina DailyScreen()
    {
        Make<PopupManager>();
        Make<HomeScreen>();
        // maxItems is 1, so the flying-coin test below shows each call still ends in its callback
        // when the pool is this small.
        Make<AddItemEffectManager>(("maxItems", 1), ("itemSpritePrefab", new GameObject("Item").AddComponent<RectTransform>().gameObject),
            ("itemUIPrefab", new GameObject("ItemUI").AddComponent<RectTransform>().gameObject),
            ("itemRewardUIPrefab", new GameObject("ItemReward").AddComponent<RectTransform>().gameObject));
        var pophome = new GameObject("PopHome");
        return Make<Stamina>(("pophome", pophome), ("popDaily", new GameObject("PopDaily")), ("box", Objects(8)),
            ("imalock", Many<Image>(7)), ("day", Many<Image>(7)), ("animbox", Many<Animator>(8)),
            ("partical", new GameObject("Partical").AddComponent<RectTransform>()), ("line2", Make<Image>()),
            ("btndailymission", Make<Image>().gameObject), ("btndailybonus", Make<Image>().gameObject));
    }

    [Fact]
    public void DailyScreen_BonusClaimCountdownAndMissionTab()
    {
        Engine.Reset();
        Services();
        // The point total and video-quest count are written before the screen is built, so the
        // mission tab reads them on open.
        PlayerPrefs.SetInt("Point", 5);
        PlayerPrefs.SetInt("VideoQuest", 20);
        Stamina screen = DailyScreen();
        // After the first step the bonus is available and a DayLogin event has been sent to
        // AppsFlyer.
        Engine.Step();
        Assert.True(screen.canGetBonus);
        Assert.Equal("DayLogin", AppsFlyer.Sent.Last().Name);

        // Claiming uses up the bonus, counts week day 1, records a point at index 0 and opens the
        // first box's animation.
        screen.DailyBounus();
        Assert.False(screen.canGetBonus);
        Assert.Equal(1, PlayerPrefsX.GetWeekly());
        Assert.Equal(1, PlayerPrefsX.GetPointClampPrefs(0));
        Assert.True(screen.animbox[0].GetBool("open"));
        Engine.Run(0.1f);
        // 0.1 seconds after the claim, the countdown shows just under 24 hours.
        Assert.StartsWith("23:59:5", screen.textCDBonus.text);

        // A second claim while the bonus is not available opens the popup message instead.
        screen.DailyBounus();
        Assert.True(Fields.Get<GameObject>(PopupManager.Instance, "popupMessage").activeSelf);

        screen.DailyMission();
        Engine.Run(0.2f);
        Assert.Equal("5/11", screen.textPoint.text);
        Assert.Equal(162f, screen.line2.rectTransform.sizeDelta.x);
        // The mission tab turns the preset video-quest count of 20 into a stored quest count of 15
        // and shows the 5 preset points out of 11.
        Assert.Equal(15, PlayerPrefs.GetInt("QuestCount1"));
        Assert.True(screen.imadailymission.activeSelf);

        // The screen is rebuilt with the last claim stamped an hour ago, so the bonus is locked
        // and the countdown begins an hour lower, at 22:59:5x.
        Engine.Reset();
        Services();
        PlayerPrefs.SetString("DailyBonus", DateTime.Now.AddHours(-1.0).Ticks.ToString());
        screen = DailyScreen();
        Engine.Run(0.1f);
        Assert.False(screen.canGetBonus);
        Assert.StartsWith("22:59:5", screen.textCDBonus.text);
    }

    [Fact]
    public void DailyScreen_StaminaByAdCoinsAndSkipPack()
    {
        Engine.Reset();
        Services();
        Stamina screen = DailyScreen();
        Engine.Step();

        // The stamina ad reward sets the stamina amount, stores a non-zero claim time and shows
        // the receive message.
        screen.clam();
        Assert.Equal(7200, Config.addStamina);
        Assert.NotEqual(0, PlayerPrefsX.GetClam());
        Assert.Equal("RECEIVE_TEXT 60", Fields.Get<Text>(PopupManager.Instance, "messageText").text);

        int coinEvents = 0;
        screen.OnUpdateCoinEvent += () => coinEvents++;
        // Each gold purchase adds 1500 to the saved total and raises the coin event once, giving
        // 1500 after one purchase and 3000 after two.
        screen.buyGold();
        Assert.Equal(1500, PlayerPrefs.GetInt("Tongtien"));
        Assert.Equal(1, coinEvents);
        screen.buyGold();
        Assert.Equal(3000, PlayerPrefs.GetInt("Tongtien"));
        int landed = 0;
        // Two flying coins are requested at once while the effect manager allows one item; both
        // callbacks must still arrive within a second.
        for (int i = 0; i < 2; i++)
        {
            AddItemEffectManager.Instance.ShowItemsUI(TypeItem.COIN, 1, 1, () => landed++);
        }
        Engine.Run(1f);
        Assert.Equal(2, landed);

        // The skip pack sets ten skips and the home screen's label shows the new count.
        screen.buyItemSkip();
        Assert.Equal(10, Config.countItemSkip);
        Assert.Equal("10", Fields.Get<Text>(HomeScreen.Instance, "textSkip").text);
    }

    // The achievements panel, a row for each (kind, target, reward, value) given.
    internal static AchievementsPanel Achievements(out AchievementItemController[] rows, params (TypeAchievement type, int target, TypeItem reward, int value)[] list)
    {
        // Each entry's resourceIndex is its position in the list, and each info points back to the
        // asset that holds it.
        var data = ScriptableObject.CreateInstance<AchievementScriptableObject>();
        data.listAchievementInfo = list.Select((a, i) => new AchievementInfo { resourceIndex = i, typeAchievement = a.type, title = a.type.ToString(), valueToComplete = a.target, typeItemReward = a.reward, valueReward = a.value, achievementScriptable = data }).ToArray();
        var content = new GameObject("Content");
        content.AddComponent<RectTransform>();
        // One row controller is made per entry and parented under the content object the panel is
        // given.
        rows = list.Select(a => Make<AchievementItemController>()).ToArray();
        foreach (var row in rows)
        {
            row.transform.SetParent(content.transform);
        }
        return Make<AchievementsPanel>(("achievementScriptable", data), ("contentObject", content),
            ("listAchievementItemControllers", rows.ToList()));
    }

    [Fact]
    public void RatePanel_ShowsOnTheThirdLevelAndRatesOrPutsOff()
    {
        Engine.Reset();
        // With one level completed, the panel hides itself as soon as it activates.
        Global.timesCompleteLevel = 1;
        var stars = Enumerable.Range(0, 5).Select(i => { var s = new GameObject("Star"); s.AddComponent<Animator>(); return s; }).ToArray();
        RatePanel panel = Make<RatePanel>(("starButtons", stars));
        Assert.False(panel.gameObject.activeSelf);

        panel.gameObject.SetActive(true);
        Assert.True(panel.gameObject.activeSelf);
        // Choosing five stars brings the rate button to full scale.
        panel.ClickStarButton(5);
        Assert.Equal(Vector3.one, Fields.Get<Button>(panel, "rateBtn").transform.localScale);
        // Agreeing to rate marks the app as rated, logs rate_app to Firebase and hides the panel.
        panel.btnYesRate();
        Assert.True(Global.HasRated);
        Assert.Equal("rate_app", FirebaseAnalytics.Logged.Last().Name);
        Assert.False(panel.gameObject.activeSelf);

        // After rating, the panel hides again whenever it is activated.
        panel.gameObject.SetActive(true);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void RatePanel_LaterRestartsTheCount()
    {
        Engine.Reset();
        Global.timesCompleteLevel = 2;
        RatePanel panel = Make<RatePanel>(("starButtons", new GameObject[0]));
        // Putting the rating off resets the completed-level count to 0 and hides the panel.
        panel.BtnLaterRate();
        Assert.Equal(0, Global.timesCompleteLevel);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void StarReward_GrantsItsHints()
    {
        Engine.Reset();
        // Star 2 is marked in prefs and five hints are already saved when the popup starts.
        PlayerPrefs.SetInt("star2", 1);
        PlayerPrefs.SetInt("hint", 5);
        starControl popup = Make<starControl>(("starObj", Objects(3)), ("hand", new GameObject("Hand")));
        Engine.Step();
        // After one step the guiding hand sits at (80, -90).
        Assert.Equal(new Vector3(80f, -90f, 0f), popup.hand.transform.localPosition);

        // Claiming star 1 adds 15 hints (5 → 20) and hides the hand.
        popup.clickStar(1);
        Assert.Equal(20, PlayerPrefs.GetInt("hint"));
        Assert.False(popup.hand.activeSelf);
    }

    [Fact]
    public void TimedReward_AdGivesCoinsThenCountsDown()
    {
        Engine.Reset();
        Services();
        // The panel pays 50 coins and then waits 90 seconds.
        TimeRewardUI ui = Make<TimeRewardUI>(("rewardCoin", 50), ("waitSeconds", 90f));
        Engine.Step();
        Button button = Fields.Get<Button>(ui, "watchAdsBtn");
        Assert.True(button.interactable);

        // After the ad the 50 coins are paid and the button turns off. The countdown starts at
        // "01:", consistent with 90 seconds shown as minutes and seconds.
        button.onClick.Invoke();
        Engine.Step();
        Assert.Equal(50, SaveData.Instance.Coin);
        Assert.False(button.interactable);
        Assert.StartsWith("01:", Fields.Get<Text>(ui, "timeCountDownText").text);
    }

    [Fact]
    public void ButtonFollow_TracksEachClickOnce()
    {
        Engine.Reset();
        var go = new GameObject("Button");
        go.SetActive(false);
        Button button = go.AddComponent<Button>();
        go.AddComponent<ButtonFollow>();
        // The button is enabled twice before the click, so a handler added on each enable would
        // log twice; exactly one button_click is expected.
        go.SetActive(true);
        go.SetActive(false);
        go.SetActive(true);

        button.onClick.Invoke();
        Assert.Single(FirebaseAnalytics.Logged, e => e.Name == "button_click");
    }
    // The dice board: 4 slots of the given reward kind on each of 2 boards.
    private static DicePanel Dice(int price, TypeItemDice slotReward = TypeItemDice.COIN)
    {
        // Coin gives the 1500-coin reward used as the second lap reward.
        RewardInfo Coin() => new RewardInfo { typeItemReward = TypeItemDice.COIN, valueReward = 1500 };
        var data = ScriptableObject.CreateInstance<DiceRewardScriptableObject>();
        // Two boards of four slots, each slot giving 1500 of the requested kind, so whatever side
        // is rolled lands on that kind.
        data.listDiceRewardInfo = Enumerable.Range(0, 2).Select(b => new DiceRewardInfo { listRewardInfo = Enumerable.Range(0, 4).Select(i => new RewardInfo { typeItemReward = slotReward, valueReward = 1500 }).ToList() }).ToList();
        var slots = Enumerable.Range(0, 4).Select(i => Make<RollDiceSlotItemController>()).ToList();
        for (int i = 0; i < 4; i++)
        {
            ((RectTransform)slots[i].transform).anchoredPosition = new Vector2(100f * i, 0f);
        }
        var progress = Make<Image>();
        progress.rectTransform.sizeDelta = new Vector2(200f, 20f);
        // Extra dice cost the given price and give 3 per coin purchase and 2 per ad, starting from
        // 1. The first lap pays 3 hearts and the second pays 1500 coins.
        return Make<DicePanel>(("diceRewardDataScriptable", data), ("listRollDiceSlotItemControllers", slots),
            ("diceRemote", new DiceRemote { coinGetMoreDicePrice = price, diceGetWithCoin = 3, diceGetWithAds = 2, diceNumberFirst = 1 }),
            ("lapsRewardInfo", new[] { new RewardInfo { typeItemReward = TypeItemDice.HEART, valueReward = 3 }, Coin() }),
            ("listRewardLapsItems", Enumerable.Range(0, 2).Select(i => Make<RewardLapsItemSlotController>()).ToList()),
            ("boxRewards", Many<Spine.Unity.SkeletonGraphic>(2)), ("lapsProgressImage", progress));
    }

    // Steps the loop in tenths of a second: the board's jumps and waits need no finer frames.
    private static void Wait(float seconds)
    {
        // The float sum of 0.1 steps is inexact, so the loop can take one step more than seconds /
        // 0.1.
        for (float t = 0f; t < seconds; t += 0.1f)
        {
            Engine.Step(0.1f);
        }
    }

    [Fact]
    public void Dice_RollMovesAroundTheBoardAndGivesLapAndSlotRewards()
    {
        Engine.Reset();
        Services();
        // Starting on slot 3 of four, any roll of at least one passes slot 0, so the first roll
        // always completes a lap.
        PlayerPrefs.SetInt("DiceCurrentSlot", 3);
        DicePanel panel = Dice(1200);
        var slot = Fields.Get<System.Collections.Generic.List<RollDiceSlotItemController>>(panel, "listRollDiceSlotItemControllers")[1];
        // 1500 is shown as "1.5K" and the 1200 price as "1.2K"; the single starting die shows as
        // "1".
        Assert.Equal("1.5K", Fields.Get<TMPro.TextMeshProUGUI>(slot, "rewardCoinValueText").text);
        Assert.Equal("1.2K", Fields.Get<TMPro.TextMeshProUGUI>(panel, "coinGetMoreDiceWithCoinText").text);
        Assert.Equal("1", Fields.Get<TMPro.TextMeshProUGUI>(panel, "diceValueText").text);

        Fields.Get<Button>(panel, "rollButton").onClick.Invoke();
        Wait(7f);
        int side = Fields.Get<int>(panel, "randomDiceSide");
        // The landing slot wraps modulo 4: with side 2, (3 + 2) % 4 = 1, and the character stands
        // at (100, 0).
        Assert.Equal((3 + side) % 4, PlayerPrefs.GetInt("DiceCurrentSlot"));
        Assert.Equal(new Vector2(100f * ((3 + side) % 4), 0f), Fields.Get<RectTransform>(panel, "charImage").anchoredPosition);
        // The completed lap pays the first lap reward of 3 hearts, shows progress 1/2 and greys
        // out the first lap row.
        Assert.Equal(3, SaveData.Instance.Heart);
        Assert.Equal("1/2", Fields.Get<TMPro.TextMeshProUGUI>(panel, "lapsProgressValueText").text);
        var lapRow = Fields.Get<System.Collections.Generic.List<RewardLapsItemSlotController>>(panel, "listRewardLapsItems")[0];
        Assert.Same(Fields.Get<Sprite>(lapRow, "buttonGraySprite"), Fields.Get<Image>(lapRow, "buttonImage").sprite);
        Assert.True(Fields.Get<GameObject>(panel, "rewardDicePanel").activeSelf);
        // The doubled offer reads "3K", twice the slot's 1500.
        Assert.Equal("3K", Fields.Get<TMPro.TextMeshProUGUI>(panel, "rewardX2ValueText").text);
        Assert.True(Fields.Get<Button>(panel, "noThanksButton").gameObject.activeSelf);

        // The normal reward pays 1500 and closes the reward panel; with the only die spent, the ad
        // button for more dice is shown.
        Fields.Get<Button>(panel, "rewardNormalButton").onClick.Invoke();
        Assert.Equal(1500, SaveData.Instance.Coin);
        Assert.False(Fields.Get<GameObject>(panel, "rewardDicePanel").activeSelf);
        Assert.True(Fields.Get<Button>(panel, "getMoreDiceWithAdsButton").gameObject.activeSelf);
    }

    [Fact]
    public void Dice_BuyDiceRewardX2ByAdNoThanksAndClose()
    {
        Engine.Reset();
        Services();
        // Every other test starts without this key; here it is set before the panel is built.
        PlayerPrefs.SetInt("DiceFirstOpen", 1);
        SaveData.Instance.AddedCoin(100, false);
        DicePanel panel = Dice(100);

        // The coin purchase spends all 100 coins, and after the ad the counter shows five dice.
        Fields.Get<Button>(panel, "getMoreDiceWithCoinButton").onClick.Invoke();
        Fields.Get<Button>(panel, "getMoreDiceWithAdsButton").onClick.Invoke();
        Assert.Equal(0, SaveData.Instance.Coin);
        Assert.Equal("5", Fields.Get<TMPro.TextMeshProUGUI>(panel, "diceValueText").text);

        Fields.Get<Button>(panel, "rollButton").onClick.Invoke();
        Wait(4.5f);
        int coins = SaveData.Instance.Coin;
        // The ad-doubled reward adds 3000, twice the slot's 1500 coins.
        Fields.Get<Button>(panel, "rewardx2WithAdsButton").onClick.Invoke();
        Assert.Equal(coins + 3000, SaveData.Instance.Coin);

        Fields.Get<Button>(panel, "rollButton").onClick.Invoke();
        Wait(4.5f);
        coins = SaveData.Instance.Coin;
        // Declining adds nothing, and two rolls bring the counter from 5 to 3.
        Fields.Get<Button>(panel, "noThanksButton").onClick.Invoke();
        Assert.Equal(coins, SaveData.Instance.Coin);
        Assert.Equal("3", Fields.Get<TMPro.TextMeshProUGUI>(panel, "diceValueText").text);

        Fields.Get<Button>(panel, "closePanelButton").onClick.Invoke();
        // Closing the panel sets the animator's Close flag.
        Assert.True(Fields.Get<Animator>(panel, "animator").GetBool("Close"));
    }
    [Theory]
    [InlineData(TypeItemDice.SKINCOIN)]
    [InlineData(TypeItemDice.SKILL)]
    public void Dice_ASkinOrSwordSlotShowsOneNotOwnedAndLandingOnItUnlocksIt(TypeItemDice type)
    {
        Engine.Reset();
        Services();
        var theme = ScriptableObject.CreateInstance<MainThemesData>();
        // Index 0 of each list is unlocked and index 1 is locked, so the locked one is the only
        // item a slot can offer.
        theme.coin = Enumerable.Range(0, 2).Select(i => new ThemeSkinData { themeName = "Coin" + i, selectName = "Select" + i, isUnlocked = i == 0, icon = new Sprite() }).ToList();
        theme.weapons = Enumerable.Range(0, 2).Select(i => new ThemeWeaponData { fireName = "Fire" + i, isUnlocked = i == 0, icon = new Sprite() }).ToList();
        // The theme asset is registered as a resource before the panel is built, so the slots find
        // it when they wake.
        Engine.AddResource("MainThemesData", theme);
        DicePanel panel = Dice(100, type);
        bool sword = type == TypeItemDice.SKILL;
        var slot = Fields.Get<System.Collections.Generic.List<RollDiceSlotItemController>>(panel, "listRollDiceSlotItemControllers")[2];
        // Slot 2 shows the locked item's icon: the weapon for a skill slot, the coin skin
        // otherwise.
        Assert.Same(sword ? theme.weapons[1].icon : theme.coin[1].icon, Fields.Get<Image>(slot, sword ? "rewardSwordIcon" : "rewardSkinIcon").sprite);

        Fields.Get<Button>(panel, "rollButton").onClick.Invoke();
        Wait(4.5f);
        Fields.Get<Button>(panel, "rewardNormalButton").onClick.Invoke();
        // Claiming the landed slot unlocks that item and counts one skin or sword unlock toward
        // the matching achievement.
        Assert.True(sword ? theme.weapons[1].isUnlocked : theme.coin[1].IsUnlocked());
        Assert.Equal(1, new AchievementInfo { typeAchievement = sword ? TypeAchievement.UnlockSword : TypeAchievement.UnlockSkin }.GetAchievementComplete());
    }

    [Fact]
    public void DailyQuests_AQuestDoneInPlayIsClaimedOnceByAdAndTheDayResetsIt()
    {
        GameObject player = BossScene.World();
        Services();
        string[] three = { "A", "B", "C" }, one = { "D" };
        dailyMission mission = null;
        UIQuest quests = null;
        // Rebuilding both screens makes them read the quest progress saved so far; one step runs
        // their Start.
        void Open()
        {
            // Three easy quests, one normal and one hard, so the normal quest's buttons sit at
            // index 1.
            mission = Make<dailyMission>(("textQuestE", three), ("textQuestN", one), ("textQuestH", one),
                ("textDetailE", three), ("textDetailN", one), ("textDetailH", one), ("panelbox", Objects(2)));
            quests = Make<UIQuest>(("btnGo", Objects(3)), ("btnClaim", Objects(3)), ("textClear", Objects(3)));
            Engine.Step();
        }
        Open();
        // The easy quest is picked by day of the year modulo 3.
        Assert.Equal(three[DateTime.Now.DayOfYear % 3], quests.textQuestE.text);
        Assert.True(quests.btnGo[1].activeSelf);

        // The normal quest, action 3 after the three easy ones: boss 4 gets away in its scream.
        Boss_04 boss = BossScene.Boss<Boss_04>(new[] { "Scream:eventGetAway" });
        // The boss's collider field is set by hand, and a child named Attack2Wind is added before
        // activation.
        Fields.Set(boss, "boxCollider2D", boss.GetComponent<BoxCollider2D>());
        new GameObject("Attack2Wind").transform.SetParent(boss.transform);
        boss.gameObject.SetActive(true);
        Engine.Step();
        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        Engine.Run(0.6f);
        // After the boss gets away, the reopened screens offer the normal quest's claim while the
        // easy quest still shows Go.
        Open();
        Assert.True(quests.btnClaim[1].activeSelf);
        Assert.True(quests.btnGo[0].activeSelf);
        // The ad is watched before the claim; the claim then brings the points to 2 and marks the
        // quest cleared.
        mission.watchAds();
        quests.BtnClaim(1);
        Assert.Equal(2, PlayerPrefsX.GetPointPrefs());
        Assert.True(quests.textClear[1].activeSelf);

        // Moving the reset time into the past makes the next step reset the quests: Go is back and
        // the clear mark hidden.
        Fields.Set(mission, "timeResetQuest", DateTime.Now.AddSeconds(-1));
        Engine.Step();
        Assert.True(quests.btnGo[1].activeSelf);
        Assert.False(quests.textClear[1].activeSelf);

        // Opening box 1 shows its panel and confirming hides it.
        mission.hopQua(1);
        Assert.True(mission.panelbox[1].activeSelf);
        mission.okPanelBox(1);
        Assert.False(mission.panelbox[1].activeSelf);
    }
}
