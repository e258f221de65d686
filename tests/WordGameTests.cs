/*
 * These xUnit tests drive the word-collecting feature through scenes that are built in code and
 * loaded by name, and then they assert on object activity, sprite names, static flags and
 * PlayerPrefs. AddLevel registers and loads a level whose builder writes new objects into the
 * static fields player, letters and wordParent on every load. As a result, Item, Slots and Pick
 * always point at the most recently loaded level. Each test starts with Engine.Reset. Static game
 * flags such as MainMenuManager.isWordComplete are set explicitly in the tests rather than left to
 * that reset.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WordGameTests
{
    /// <summary>
    /// The fields array alternates names and values, so it must have an even length and a string at
    /// each even index. An odd count reads past the end of the array, and a non-string name throws
    /// at the cast.
    /// </summary>
    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        // Each name and value pair is handed to Fields.Set, before the caller activates the
        // object.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// Unity does not run Awake or OnEnable on an inactive object. Creating an object hidden
    /// therefore lets the test fill in its serialized fields first; those callbacks then run when
    /// the test activates it.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The enabled flag lets a slot's letter images start turned off, as they do in the slot
    /// prefab.
    /// </summary>
    private static Image Img(GameObject parent, bool enabled = true)
    {
        var go = new GameObject("Image");
        go.transform.SetParent(parent.transform);
        Image image = go.AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    private static TextMeshProUGUI Label()
    {
        var label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.transform.SetParent(new GameObject("Parent").transform);
        return label;
    }

    /// <summary>
    /// Registers "Level", a level of the word CAT as its scene holds it: the word's slots parent
    /// and slot prefab, three letter items and the player; the test loads it.
    /// </summary>
    private static void AddLevel()
    {
        // The builder runs each time "Level" loads. Reloading therefore replaces player, letters
        // and wordParent with new objects, and earlier references go stale.
        Engine.AddScene("Level", () =>
        {
            player = new GameObject("Player").AddComponent<BoxCollider2D>();
            player.tag = "Player";
            GameObject prefab = Hidden("Slot");
            // The slot prefab stays inactive. Its two letter images start disabled, and its fake
            // image sits on a separate hidden object.
            Add<LetterSlotController>(prefab, "dotweenAnim", prefab.AddComponent<DG.Tweening.DOTweenAnimation>(), "letterDisplayBG", Img(prefab, false), "letterDisplay", Img(prefab, false), "letterDisplayFake", Img(Hidden("Fake")));
            letters = new LetterIngameController[3];
            for (int i = 0; i < 3; i++)
            {
                var item = new GameObject("Letter" + i);
                letters[i] = Add<LetterIngameController>(item, "myCollider", item.AddComponent<BoxCollider2D>(), "displayLetterSpriteRender", item.AddComponent<SpriteRenderer>());
            }
            GameObject manager = Hidden("Word");
            wordParent = new GameObject("WordParent", typeof(RectTransform));
            // The word is C, A, T with ids 0, 1 and 2, and the level has three letter items.
            WordInGameManager word = Add<WordInGameManager>(manager, "wordParentRect", wordParent.GetComponent<RectTransform>(), "listLetterInGameController", letters,
                "letterWordInGame", "CAT".Select((c, i) => new LetterInGameInfo { id = i, letter = c }).ToList());
            word.letterSlotPrefab = prefab;
            // The sprites are listed in the order A, C, T, and each is named after its letter plus
            // "green", for example "Cgreen". The tests check these names to tell which letter an
            // item or slot shows.
            word.alphabetSprite = "ACT".Select(c => new AlphabetSprite { letter = c, letterSpriteGreen = new Sprite { name = c + "green" } }).ToArray();
            // Activation comes last, so the manager's startup sees every field and the prefab
            // already set.
            manager.SetActive(true);
        });
        Load("Level");
    }

    /// <summary>
    /// Two engine steps follow the load before control returns, and every assertion after Load
    /// depends on them.
    /// </summary>
    private static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    private static Collider2D player;
    private static LetterIngameController[] letters;
    private static GameObject wordParent;

    private static LetterIngameController Item(int i) => letters[i];

    /// <summary>
    /// Passing true includes inactive slots, so the list keeps one entry per letter whether or not
    /// that letter has been collected. The tests index it by the letter's position in the word.
    /// </summary>
    private static List<LetterSlotController> Slots => wordParent.GetComponentsInChildren<LetterSlotController>(true).ToList();

    private static void Pick(int i)
    {
        // A collection is simulated as a contact between the item's collider and the player-tagged
        // collider.
        Engine.Touch(letters[i].GetComponent<Collider2D>(), player);
    }

    [Fact]
    public void ACollectedLetterShowsInItsSlotAndStaysCollectedInTheNextLevel()
    {
        Engine.Reset();
        AddLevel();
        // Item 0 is expected to show C, the word's first letter.
        Assert.Equal("Cgreen", Item(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.All(Slots, s => Assert.False(s.gameObject.activeSelf));

        LetterIngameController a = Item(1);
        Pick(1);
        Assert.False(a.gameObject.activeSelf);
        LetterSlotController slot = Slots[1];
        Assert.True(slot.gameObject.activeSelf);
        Assert.Equal("Agreen", ((Image)Fields.Get<object>(slot, "letterDisplay")).sprite.name);
        Assert.False(WordInGameManager.Instance.IsWordComplete());

        Load("Level");
        // After a reload only slot 1 is active with its image shown. Collecting A carries over
        // between levels, while C and T remain uncollected.
        Assert.Equal(new[] { false, true, false }, Slots.Select(s => s.gameObject.activeSelf && ((Image)Fields.Get<object>(s, "letterDisplay")).enabled));
        // The two letters left take the level's first items; the third item is hidden.
        Assert.Equal(new[] { "Cgreen", "Tgreen" }, new[] { 0, 1 }.Select(i => Item(i).GetComponent<SpriteRenderer>().sprite.name));
        Assert.False(letters[2].gameObject.activeSelf);
    }

    [Fact]
    public void TheLastLetterCompletesTheWordAndTheHomeOpensItsRewardBox()
    {
        Engine.Reset();
        // The flag is static, so it is cleared here so that an earlier test's value cannot leak
        // into this one.
        MainMenuManager.isWordComplete = false;
        AddLevel();
        Pick(0);
        Pick(2);
        // After C and T are collected and 1.1 s pass, the word is still incomplete, so the flag
        // must stay false.
        Engine.Run(1.1f);
        Assert.False(MainMenuManager.isWordComplete);

        Pick(1);
        Assert.True(WordInGameManager.Instance.IsWordComplete());
        // Once A completes the word, the flag becomes true within 1.1 s, and the word's slots
        // parent is hidden within a further 2 s.
        Engine.Run(1.1f);
        Assert.True(MainMenuManager.isWordComplete);
        Engine.Run(2f);
        Assert.False(wordParent.activeSelf);

        // The home after the level opens the word's reward box.
        GameObject popup = null;
        Engine.AddScene("Menu", () =>
        {
            popup = Hidden("WordCompletedPopup");
            new GameObject("GameController").AddComponent<GameController>();
            MainMenuManager.isHome = true;
            GameObject menu = Hidden("Menu");
            Add<MainMenuManager>(menu, "wordCompletedPopup", popup);
            // Each field that the menu reads on startup gets its own hidden placeholder or label,
            // so that only the reward popup's behaviour is being measured.
            foreach (string name in new[] { "completedObjects", "failedObject", "playButton", "tapToPlayButton", "confetti", "doubleReward", "dailyRewardPopup", "boxGroupPanel", "specialOfferPopup" })
            {
                Fields.Set(menu.GetComponent<MainMenuManager>(), name, Hidden(name));
            }
            foreach (string name in new[] { "doubleRewardText", "timePackOfferText", "levelText", "magnetTimeRewardText", "coinAdsText" })
            {
                Fields.Set(menu.GetComponent<MainMenuManager>(), name, Label());
            }
            menu.SetActive(true);
        });
        Load("Menu");
        Assert.True(popup.activeSelf);
        // Clearing the flag stands in for the popup having been handled, so the next level load
        // starts fresh.
        MainMenuManager.isWordComplete = false;

        // The word's letters are spent: the next level starts the word anew.
        Load("Level");
        // After completion, every letter item is active again and every slot is hidden.
        Assert.All(letters, l => Assert.True(l.gameObject.activeSelf));
        Assert.All(Slots, s => Assert.False(s.gameObject.activeSelf));
    }

    [Theory]
    [InlineData(true, 6)]
    [InlineData(false, 3)]
    public void TheRewardBoxGrantsItsItemByTheRatesDoubledByTheAd(bool watchAd, int magnets)
    {
        Engine.Reset();
        // A draw that makes the first open an ad offer.
        Random.InitState(1);
        MainMenuManager.isWordComplete = true;
        Add<ManagerAds>(Hidden("Ads"), "apiInfor", new ApiInfor { IsUseReward = true, IsUseInterstitial = true, RewardId = "rewarded", InterstitialId = "interstitial" }).gameObject.SetActive(true);
        // Each of these components is created on its own object named after its type. The single
        // step that follows lets them start up before the popup is built.
        foreach (System.Type type in new[] { typeof(SaveData), typeof(GUIManager), typeof(InfinityConfigController), typeof(SaveLoadController) })
        {
            new GameObject(type.Name, type);
        }
        Engine.Step();
        GameObject popup = Hidden("WordCompletedPopup");
        var buttons = new[] { "openButton", "openWithAdsButton", "getWithAdsButton", "noThanksButton" }.Select(n => new GameObject(n).AddComponent<Button>()).ToArray();
        var texts = new[] { Label(), Label(), Label() };
        WordCompletedController box = Add<WordCompletedController>(popup, "openButton", buttons[0], "openWithAdsButton", buttons[1], "getWithAdsButton", buttons[2], "noThanksButton", buttons[3],
            "rewardCoin", Hidden("Coin"), "rewardMagnet", Hidden("Magnet"), "rewardHeart", Hidden("Heart"), "rewardCoinValueText", texts[0], "rewardMagnetValueText", texts[1], "rewardHeartValueText", texts[2],
            "boxSkeleton", new GameObject("Box").AddComponent<SkeletonGraphic>(), "animator", popup.AddComponent<Animator>());
        // Only MAGNET has a nonzero rate, so the draw always grants 3 magnets. Watching the ad
        // doubles this to 6, and declining keeps 3, which gives the two cases.
        box.listItemConfigs = new List<ItemRewardConfig>
        {
            new ItemRewardConfig { rate = 0f, typeItem = TypeItem.COIN, valueReward = new[] { 100 } },
            new ItemRewardConfig { rate = 1f, typeItem = TypeItem.MAGNET, valueReward = new[] { 3 } },
            new ItemRewardConfig { rate = 0f, typeItem = TypeItem.HEART, valueReward = new[] { 1 } }
        };
        buttons[0].onClick.AddListener(box.OpenButtonClick);
        buttons[2].onClick.AddListener(box.GetWithAdsButtonClick);
        buttons[3].onClick.AddListener(box.NoThanksButtonClick);
        // The starting slot is read before the popup activates. That makes it possible to check
        // that closing the reward advances it by exactly one.
        int slot = LevelController.CurrentLevelMaterialize.Slot;
        popup.SetActive(true);

        buttons[0].onClick.Invoke();
        // The first open turns into the ad offer: no reward yet, no-thanks after 5 s.
        Assert.True(buttons[2].gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Magnet"));
        Engine.Run(5.1f);
        // Button 2 watches the ad and button 3 declines it, and both paths must grant the reward.
        buttons[watchAd ? 2 : 3].onClick.Invoke();

        Assert.Equal(magnets, PlayerPrefs.GetInt("Magnet"));
        Assert.Equal("+" + magnets, texts[1].text);
        Assert.Equal(slot + 1, LevelController.CurrentLevelMaterialize.Slot);
        // The advanced slot is also saved under the progress-slot key with suffix 0, and the
        // interstitial impression is logged to analytics.
        Assert.Equal(slot + 1, PlayerPrefs.GetInt(SaveKey.QUITGAME.PROGRESS_SLOT + 0));
        Assert.Contains(FirebaseAnalytics.Logged, e => e.Name == "inter_impression");
        // About 1.3 s after the reward is granted, the popup closes and the word-complete flag is
        // cleared.
        Engine.Run(1.3f);
        Assert.False(popup.activeSelf);
        Assert.False(MainMenuManager.isWordComplete);
    }

}
