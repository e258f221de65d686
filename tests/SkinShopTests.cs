/*
 * Drives shop, pet, coin-request and skin UI components the way their scenes would. Each test
 * builds components on inactive objects, fills their fields through Fields.Set, activates them and
 * steps Engine before asserting. Helpers build the ads and save singletons (Ads), the theme
 * resource (Theme), a full skin shop (Shop) and the home skin panel (Home). Player state such as
 * coins, owned skins and the pet in use is seeded in PlayerPrefs, and results are read back
 * through SaveData, GameData and PlayerPrefs.
 */
using System;
using System.Linq;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkinShopTests
{
    // Creates T on a new inactive object, sets its fields as a scene would; activates it unless told not to.
    private static T Make<T>(bool active, params (string name, object value)[] fields) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        // Fields are filled while the object is inactive, so the component's wake-up code already
        // sees them when activated; with active false that wake-up is left to the caller.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        foreach (var field in fields)
        {
            Fields.Set(component, field.name, field.value);
        }
        go.SetActive(active);
        return component;
    }

    private static GameObject Obj(string name = "Obj", bool active = false)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    private static TextMeshProUGUI Label()
    {
        var label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.transform.SetParent(new GameObject("Parent").transform);
        return label;
    }

    private static void Ads()
    {
        // Rewarded ads are switched on with an id, and a SaveData is created; the coin, pet and
        // skin tests call this before any ad reward is claimed.
        Make<ManagerAds>(true, ("apiInfor", new ApiInfor { IsUseReward = true, RewardId = "rewarded" }));
        Make<SaveData>(true);
        Engine.Step();
    }

    [Fact]
    public void ShopTabsAndDetailsShowAndOwnedPetsKeepTheirMarks()
    {
        Engine.Reset();
        // Dog is the name at index 0 of the shop's Pet list, so its PlayerPrefs key is set to 1
        // before the shop starts.
        PlayerPrefs.SetInt("Dog", 1);
        GameObject[] Many(int n) => Enumerable.Range(0, n).Select(i => Obj("O" + i, true)).ToArray();
        GameObject pet = Obj("Pet", true);
        // Eleven inactive children, so indexes 5 and 10 exist for the checks after the pet detail
        // opens.
        for (int i = 0; i < 11; i++)
        {
            Obj("Child" + i).transform.SetParent(pet.transform);
        }
        shopController shop = Make<shopController>(true, ("shop", Many(2)), ("btnShop", Many(2)), ("btnShopSelected", Many(2)), ("detailPet", new[] { pet }),
            ("detailItem", Many(1)), ("detailCombo", Many(1)), ("detailGold", Obj()), ("detailStamina", Obj()), ("Pet", new[] { "Dog" }));
        Engine.Step();
        // The pet detail was created active, and after one step the shop is expected to have
        // hidden it.
        Assert.False(pet.activeSelf);

        // Tab 1 is expected to show shop[1] and hide shop[0], swapping btnShop[1] for
        // btnShopSelected[1].
        shop.btnShopSelect(1);
        shop.btn_detailPet(0);
        Assert.True(shop.shop[1].activeSelf && !shop.shop[0].activeSelf && shop.btnShopSelected[1].activeSelf && !shop.btnShop[1].activeSelf);
        Assert.True(pet.activeSelf && pet.transform.GetChild(5).gameObject.activeSelf && pet.transform.GetChild(10).gameObject.activeSelf);
        shop.btnXPet(0);
        Assert.False(pet.activeSelf);
    }

    [Fact]
    public void PanelsCloseAtTheEndOfTheirHideAnimation()
    {
        Engine.Reset();
        var special = Make<SpecialPanel>(true, ("animator", Obj("Anim").AddComponent<Animator>()));
        special.ClosePanelAnim();
        // Hide is read off the private animator field to show that ClosePanelAnim only starts the
        // animation; Close, called directly next, is what deactivates the panel.
        Assert.True(((Animator)typeof(SpecialPanel).GetField("animator", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(special)).GetBool("Hide"));
        special.Close();
        Assert.False(special.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CoinRequestGivesItsCoinsForAnAdAtHomeAndInStickClash(bool stickClash)
    {
        Engine.Reset();
        Ads();
        var animator = Obj("Anim").AddComponent<Animator>();
        TextMeshProUGUI text = Label();
        var request = Make<CoinRequestUI>(true, ("coinText", text), ("animator", animator), ("gameRemote", new GameRemote { RequestCoinCount = 150 }));
        // A RequestCoinCount of 150 is expected to appear as +150 as soon as the component is
        // active.
        Assert.Equal("+150", text.text);

        if (stickClash)
        {
            request.GetCoinAdsStickClash();
        }
        else
        {
            request.GetCoinsAdsHome();
        }

        // The home path adds the 150 coins to SaveData, while the Stick Clash path adds them to
        // DataStickClashController and leaves SaveData at 0; either way the Close bool is set.
        Assert.Equal(stickClash ? 0 : 150, SaveData.Instance.Coin);
        Assert.Equal(stickClash ? 150 : 0, DataStickClashController.Instance().Coin);
        Assert.True(animator.GetBool("Close"));
    }

    private static PetUIManager Pets(PetItemUI[] items)
    {
        // Dog (id 0) needs two ads, and Pig (id 1) needs none and earns 3 coins per second, the
        // rate the coin-pet test relies on.
        var data = ScriptableObject.CreateInstance<PetsScriptableObject>();
        data.listPettInfo = new[]
        {
            new PetInfo { idPet = 0, namePet = "Dog", numberAds = 2, description = "Barks" },
            new PetInfo { idPet = 1, namePet = "Pig", numberAds = 0, coinPerSecValues = 3 }
        };
        (string, object)[] fields =
        {
            ("petItemUIs", items), ("dataPets", data), ("skeletonPets", Obj().AddComponent<SkeletonGraphic>()), ("skeletonPlayer", Obj().AddComponent<SkeletonGraphic>()),
            ("skeletonCoinPets", Obj().AddComponent<SkeletonGraphic>()), ("headB25", Obj()), ("btnHandTutorial", Obj()), ("coinCanCollecText", Label()),
            ("txt_NamePetProfile", Label()), ("txt_DescriptionProfile", Label()), ("txt_ValueAdsProfile", Label()), ("txt_ValuePerCoins", Label()),
            ("btn_Ads", Obj()), ("btn_Select", Obj()), ("btn_UnSelect", Obj()), ("objPerCoins", Obj()), ("glowCircleVFX", Obj()),
            ("lineProgress", Obj().AddComponent<RectTransform>()), ("progress", Obj()), ("vfx", Obj().AddComponent<ParticleSystem>()),
            ("animator", Obj().AddComponent<Animator>())
        };
        return Make<PetUIManager>(true, fields);
    }

    private static PetItemUI PetTile()
    {
        return Make<PetItemUI>(true, ("img_Box", Obj().AddComponent<Image>()), ("sprite_Select", new Sprite()), ("sprite_Defaul", new Sprite()),
            ("tickUse", Obj()), ("img_Pet", Obj().AddComponent<Image>()));
    }

    private static bool Active(PetUIManager pets, string field)
    {
        // Reads a private GameObject field by reflection; an unknown field name makes GetField
        // return null and the call throw.
        return ((GameObject)typeof(PetUIManager).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pets)).activeSelf;
    }

    [Fact]
    public void APetUnlocksByAdsThenIsSelectedAndUnselectedWithItsTileMarked()
    {
        Engine.Reset();
        Ads();
        PetItemUI[] tiles = { PetTile(), PetTile() };
        PetUIManager pets = Pets(tiles);
        // tickUse on the first tile marks Dog while it is the pet in use.
        GameObject tick = (GameObject)typeof(PetItemUI).GetField("tickUse", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tiles[0]);
        Assert.True(Active(pets, "btn_Ads") && Active(pets, "btnHandTutorial"));

        // Dog needs two ads, so after one the ad button stays but the tutorial hand goes.
        pets.ClickBtnAds();
        Assert.True(Active(pets, "btn_Ads") && !Active(pets, "btnHandTutorial"));
        // The second ad unlocks Dog: Select replaces the ad button and the glow shows, then is
        // expected gone within 2 seconds.
        pets.ClickBtnAds();
        Assert.True(Active(pets, "btn_Select") && !Active(pets, "btn_Ads") && Active(pets, "glowCircleVFX"));
        Engine.Run(2f);
        Assert.False(Active(pets, "glowCircleVFX"));

        pets.ClickBtnSelect();
        // PetUsing holds the selected pet's id, and -1 once unselected.
        Assert.Equal(0, PetUIManager.PetUsing);
        Assert.True(tick.activeSelf && Active(pets, "btn_UnSelect"));
        pets.ClickBtnUnSelect();
        Assert.Equal(-1, PetUIManager.PetUsing);
        Assert.False(tick.activeSelf);

        // Clicking the second tile moves indexIdPetSelect to 1 without selecting it.
        tiles[1].ClickItem();
        Assert.Equal(1, pets.indexIdPetSelect);
        pets.ClosePanelAnim();
        pets.ClosePanel();
        Assert.False(pets.gameObject.activeSelf);
    }

    [Fact]
    public void TheCoinPetEarnsItsCoinsPerSecondUntilClaimed()
    {
        Engine.Reset();
        Ads();
        // Pig (id 1) is put in use and its last time set 10 seconds back in round-trip format; at
        // 3 coins per second that is 30, and the range allows up to 33 for time passing during the
        // test.
        PlayerPrefs.SetInt(PetUIManager.PetUsingKey, 1);
        PetUIManager.lastTimes = DateTime.Now.AddSeconds(-10).ToString("o");
        PetUIManager pets = Pets(new PetItemUI[0]);
        Engine.Step();

        pets.ClaimCoin();

        Assert.InRange(SaveData.Instance.Coin, 30, 33);
        Assert.Equal(0, pets.CoinCanCollect());
        // lastTimes is static, so it is cleared to keep it from reaching later tests.
        PetUIManager.lastTimes = null;
    }

    // A child of parent, active unless told otherwise, with the components asked for.
    private static GameObject Child(GameObject parent, string name, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent.transform);
        return go;
    }

    // An object whose first child carries a label, as the shop's tabs, scrolls and info read it.
    private static GameObject Labeled(string name, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        Child(go, "Text", typeof(TextMeshProUGUI));
        return go;
    }

    private static MainThemesData Theme()
    {
        // Every skin costs 100, can be tried and has a level equal to its index, with names like
        // Rescue4 that the tests later expect as theme names.
        ThemeSkinData Skin(string kind, int i) => new ThemeSkinData { themeName = kind + i, level = i, cost = 100, canTry = true, notifName = kind + "Noti" + i, selectName = kind + "Sel" + i };
        var theme = ScriptableObject.CreateInstance<MainThemesData>();
        theme.themeName = "FBLifeFemaleTheme";
        theme.names = new System.Collections.Generic.List<string> { "a", "b", "c", "d", "e" };
        theme.premium = Enumerable.Range(0, 8).Select(i => Skin("Premium", i)).ToList();
        theme.rescue = Enumerable.Range(0, 10).Select(i => Skin("Rescue", i)).ToList();
        theme.coin = Enumerable.Range(0, 10).Select(i => Skin("Coin", i)).ToList();
        // Weapon 0 starts unlocked and weapon 1 locked.
        theme.weapons = Enumerable.Range(0, 2).Select(i => new ThemeWeaponData { fireName = "Fire" + i, isUnlocked = i == 0, isLocked = i == 1 }).ToList();
        // Registered under MainThemesData, the resource name the shop and home panels are expected
        // to load.
        Engine.AddResource("MainThemesData", theme);
        return theme;
    }

    // The skin shop as its scene holds it, with the player at the given level and these coins.
    private static SkinShopMgr Shop(int level, int coins)
    {
        Ads();
        // The balance lives in PlayerPrefs under Coin, which tests also change directly mid-test.
        PlayerPrefs.SetInt("Coin", coins);
        Theme();
        Make<GameController>(true).playerData.level = level;
        Make<SoundManager>(true, ("sfxSource", Obj().AddComponent<AudioSource>()), ("musicSource", Obj().AddComponent<AudioSource>()));
        Make<LoadingFX>(true, ("loadingPanel", Obj("Loading")));
        Make<ToastMgr>(true, ("toastText", Obj().AddComponent<Text>()), ("panel", Obj("Toast")));

        var fields = new System.Collections.Generic.List<(string, object)>();
        // Each tab gets a labeled scroll whose label child holds Content with eight tiles (two for
        // skill) and labeled on and off tabs. The list field name is built from the tab name, so
        // rescue maps to skinRescueItems and skill to skinWeaponItems.
        foreach (string name in new[] { "premium", "rescue", "coin", "skill" })
        {
            GameObject scroll = Labeled(name + "Scroll");
            GameObject content = Child(scroll.transform.GetChild(0).gameObject, "Content");
            var items = new System.Collections.Generic.List<SkinShopItem>();
            for (int i = 0; i < (name == "skill" ? 2 : 8); i++)
            {
                GameObject tile = Child(content, "Item" + i);
                // Tiles are kept inactive until their lock, check, notice and level-label fields
                // are set.
                tile.SetActive(false);
                SkinShopItem item = tile.AddComponent<SkinShopItem>();
                foreach (string field in new[] { "lockObject", "checkObject", "headB25", "notificationImage" })
                {
                    Fields.Set(item, field, Child(tile, field));
                }
                Fields.Set(item, "unlockLevelInfoText", Child(Child(tile, "Level"), "Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
                tile.SetActive(true);
                items.Add(item);
            }
            fields.Add((name + "Scroll", scroll));
            fields.Add((name + "TabOn", Labeled(name + "TabOn")));
            fields.Add((name + "TabOff", Labeled(name + "TabOff")));
            fields.Add(("skin" + (name == "skill" ? "Weapon" : char.ToUpper(name[0]) + name.Substring(1)) + "Items", items));
        }
        foreach (string button in new[] { "tryButton", "selectButton", "getAdsButton", "getPremiumButton" })
        {
            fields.Add((button, Labeled(button, typeof(RectTransform), typeof(Image), typeof(Button))));
        }
        // The random-skin button gets a ScrollRect whose Viewport/Content holds nine skeleton
        // children to roll through.
        GameObject random = new GameObject("Random", typeof(RandomSkinMove));
        GameObject roll = Child(random, "Roll", typeof(ScrollRect));
        GameObject rollContent = Child(Child(roll, "Viewport"), "Content", typeof(RectTransform));
        roll.GetComponent<ScrollRect>().content = rollContent.GetComponent<RectTransform>();
        for (int i = 0; i < 9; i++)
        {
            Child(rollContent, "Skin" + i, typeof(RectTransform), typeof(SkeletonGraphic));
        }
        GameObject preview = new GameObject("Preview");
        GameObject fire = Child(preview, "PlayerFire", typeof(SkeletonGraphic));
        Child(fire, "Part");
        fields.AddRange(new (string, object)[]
        {
            ("buyRandomButton", random), ("closeSkinShopPopupButton", new GameObject("Close").AddComponent<Button>()), ("lockWeaponObject", Obj()),
            ("playerFire", fire.GetComponent<SkeletonGraphic>()), ("headB25", Obj()), ("skinCostText", Label()), ("coinRequest", Obj("CoinRequest")),
            ("premiumInfo", Labeled("Info")), ("rescueNotifiObject", Obj()), ("coinNotifiObject", Labeled("CoinNoti")), ("animator", Obj("Anim", true).AddComponent<Animator>())
        });
        SkinShopMgr shop = Make<SkinShopMgr>(true, fields.ToArray());
        // One step lets the shop's start-up code run before the caller asserts.
        Engine.Step();
        return shop;
    }

    [Fact]
    public void ShopTabsSwitchAndTilesShowLockLevelAndNotice()
    {
        Engine.Reset();
        SkinShopMgr shop = Shop(3, 0);

        shop.SelectTab(1);
        Assert.True(Fields.Get<GameObject>(shop, "rescueScroll").activeSelf && Fields.Get<GameObject>(shop, "rescueTabOn").activeSelf);
        Assert.False(Fields.Get<GameObject>(shop, "premiumScroll").activeSelf || Fields.Get<GameObject>(shop, "skillScroll").activeSelf);
        var tiles = Fields.Get<System.Collections.Generic.List<SkinShopItem>>(shop, "skinRescueItems");
        // At level 3, rescue index 2 (level 2) is open, while index 4 (level 4) is locked, noticed
        // and labeled Lv.5, its level plus one.
        Assert.False(Fields.Get<GameObject>(tiles[2], "lockObject").activeSelf);
        Assert.True(Fields.Get<GameObject>(tiles[4], "lockObject").activeSelf && Fields.Get<GameObject>(tiles[4], "notificationImage").activeSelf);
        Assert.Equal("Lv.5", Fields.Get<TextMeshProUGUI>(tiles[4], "unlockLevelInfoText").text);
        Assert.True(Fields.Get<GameObject>(shop, "rescueNotifiObject").activeSelf);
        tiles[4].ItemClick();
        // Clicking a locked rescue tile leaves no ad button to unlock it.
        Assert.False(Fields.Get<GameObject>(shop, "getAdsButton").activeSelf);

        shop.SelectTab(3);
        Assert.True(Fields.Get<GameObject>(shop, "skillScroll").activeSelf && !Fields.Get<GameObject>(shop, "rescueScroll").activeSelf);
        Assert.True(Fields.Get<GameObject>(Fields.Get<System.Collections.Generic.List<SkinShopItem>>(shop, "skinWeaponItems")[0], "checkObject").activeSelf == false);
        GameObject weaponLock = Fields.Get<GameObject>(Fields.Get<System.Collections.Generic.List<SkinShopItem>>(shop, "skinWeaponItems")[1], "lockObject");
        // Weapon 1 is locked in the theme data, so its lock shows 0.3 seconds after the tab opens.
        Engine.Run(0.3f);
        Assert.True(weaponLock.activeSelf);
        // Trying and then selecting weapon 1 is expected to clear that lock once the tab is
        // reopened.
        shop.CheckSkin(1, SkinShopType.Weapon);
        shop.TryClick();
        shop.SelectSkinClick();
        shop.SelectTab(3);
        Engine.Run(0.3f);
        Assert.False(weaponLock.activeSelf);
    }

    [Fact]
    public void AnOwnedSkinIsUsedAndACoinSkinIsBoughtOnlyWhenCoinsSuffice()
    {
        Engine.Reset();
        SkinShopMgr shop = Shop(9, 150);
        shop.SelectTab(1);
        // Rescue 2 is within level 9, so selecting it makes it CurrentTheme.
        Fields.Get<System.Collections.Generic.List<SkinShopItem>>(shop, "skinRescueItems")[2].ItemClick();
        shop.SelectSkinClick();
        Assert.Equal("Rescue2", GameData.GetDataString("CurrentTheme"));

        shop.SelectTab(2);
        // Coin9 reads 0, not owned; with 50 coins against a cost of 100, selecting opens
        // coinRequest and leaves the theme unchanged.
        PlayerPrefs.SetInt("Coin9", 0);
        shop.CheckSkin(9, SkinShopType.Coin);
        PlayerPrefs.SetInt("Coin", 50);
        shop.SelectSkinClick();
        Assert.True(Fields.Get<GameObject>(shop, "coinRequest").activeSelf);
        Assert.Equal("Rescue2", GameData.GetDataString("CurrentTheme"));

        // With 150 coins the purchase goes through: 150 - 100 leaves 50, and Coin9 becomes the
        // theme.
        PlayerPrefs.SetInt("Coin", 150);
        shop.SelectSkinClick();
        Assert.Equal(50, SaveData.Instance.Coin);
        Assert.Equal("Coin9", GameData.GetDataString("CurrentTheme"));
    }

    [Fact]
    public void AdsUnlockOrLendASkinAndTheRandomSkinBlocksClosingUntilRevealed()
    {
        Engine.Reset();
        // All ten coin skins are set to 1 first, and the random roll later is expected to land on
        // Coin0.
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("Coin" + i, 1);
        }
        SkinShopMgr shop = Shop(9, 0);
        shop.SelectTab(1);
        SkeletonGraphic fire = Fields.Get<SkeletonGraphic>(shop, "playerFire");

        shop.CheckSkin(9, SkinShopType.Rescue);
        Engine.Run(0.5f);
        // Trying Rescue9 shows it on playerFire, and half a second later it is expected back on
        // DefaultTheme.
        shop.TryClick();
        Assert.Equal("Rescue9", fire.Skeleton.Skin.Name);
        Engine.Run(0.5f);
        Assert.Equal("DefaultTheme", fire.Skeleton.Skin.Name);

        shop.CheckSkin(8, SkinShopType.Rescue);
        // An ad on Rescue8 makes it the current theme, and the loading panel ends hidden.
        shop.GetAdsClick();
        Assert.Equal("Rescue8", GameData.GetDataString("CurrentTheme"));
        Assert.False(Fields.Get<GameObject>(LoadingFX.Instance, "loadingPanel").activeSelf);

        shop.OpenPremiumInfo();
        Animator animator = Fields.Get<Animator>(shop, "animator");
        Assert.True(animator.gameObject.activeSelf && animator.GetBool("Open"));

        shop.SelectTab(0);
        shop.CheckSkin(0, SkinShopType.Premium);
        Engine.Run(0.5f);
        Assert.True(Fields.Get<GameObject>(shop, "buyRandomButton").activeSelf);
        // While randoming, ClosePanelAnim keeps the shop open and shows a toast; after 10 seconds
        // the roll has ended, A_Skin_RandomCount reads 1 and closing works.
        shop.StartRandom();
        Engine.Step();
        shop.ClosePanelAnim();
        Assert.True(shop.randoming && animator.gameObject.activeSelf && Fields.Get<GameObject>(ToastMgr.Instance, "panel").activeSelf);
        Engine.Run(10f);
        Assert.False(shop.randoming);
        Assert.Equal("Coin0", GameData.GetDataString("CurrentTheme"));
        Assert.Equal(1, PlayerPrefs.GetInt("A_Skin_RandomCount"));
        shop.ClosePanelAnim();
        Assert.False(animator.gameObject.activeSelf);
    }

    private static PetsScriptableObject PetData()
    {
        var data = ScriptableObject.CreateInstance<PetsScriptableObject>();
        data.listPettInfo = new[] { new PetInfo { idPet = 1, namePet = "Pig" } };
        return data;
    }

    private static AchievementScriptableObject Achievements()
    {
        var achievements = ScriptableObject.CreateInstance<AchievementScriptableObject>();
        achievements.listAchievementInfo = new[] { new AchievementInfo { valueToComplete = 3 } };
        return achievements;
    }

    private static HomeSkinUI Home(int level, int tab)
    {
        Ads();
        Theme();
        Make<GameController>(true).playerData.level = level;
        Make<ToastMgr>(true, ("toastText", Obj().AddComponent<Text>()), ("panel", Obj("Toast")));
        // Home needs a shopController whose detailGold the gold shop button opens; its arrays are
        // left empty.
        Make<shopController>(true, ("shop", new GameObject[0]), ("btnShop", new GameObject[0]), ("btnShopSelected", new GameObject[0]), ("detailPet", new GameObject[0]),
            ("detailItem", new GameObject[0]), ("detailCombo", new GameObject[0]), ("detailGold", Obj("Gold")), ("detailStamina", Obj("Stamina")), ("Pet", new string[0]));
        // skinShopTabIndex picks the kind of skin offered: the tests use 1 for rescue and 2 for
        // coin skins.
        var fields = new System.Collections.Generic.List<(string, object)>
        {
            ("playerFire", Obj().AddComponent<SkeletonGraphic>()), ("headB25", Obj()), ("subInfor", Labeled("SubInfor")), ("skinShopNotif", Obj()),
            ("goldShopButton", Obj().AddComponent<Button>()), ("heartShopButton", Obj().AddComponent<Button>()), ("achievementNotif", Obj()),
            ("petSkeleton", new GameObject("Pet", typeof(RectTransform), typeof(SkeletonGraphic)).GetComponent<SkeletonGraphic>()), ("dataPets", PetData()), ("skinShopTabIndex", tab),
            ("achievementScriptable", Achievements())
        };
        foreach (string button in new[] { "SelectButton", "GetButton", "TryButton", "BuyButton", "DiceButton", "SelectLevelButton" })
        {
            fields.Add((button, Obj(button)));
        }
        HomeSkinUI home = Make<HomeSkinUI>(true, fields.ToArray());
        Engine.Step();
        return home;
    }

    [Fact]
    public void HomeOffersTheNextRescueSkinByAdOrTryAndShowsItsNotice()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Rescue0", 1);
        HomeSkinUI home = Home(0, 1);
        // With Rescue0 owned at level 0, Rescue1 is offered; its level 1 is above the player's, so
        // Try and the level button show instead of Get, and subInfor reads Lv.2.
        Assert.True(Fields.Get<GameObject>(home, "SelectLevelButton").activeSelf && Fields.Get<GameObject>(home, "TryButton").activeSelf && !Fields.Get<GameObject>(home, "GetButton").activeSelf);
        Assert.Equal("Lv.2", Fields.Get<GameObject>(home, "subInfor").GetComponentInChildren<TextMeshProUGUI>().text);
        Assert.Equal("Rescue1", Fields.Get<SkeletonGraphic>(home, "playerFire").Skeleton.Skin.Name);
        Assert.True(Fields.Get<GameObject>(home, "skinShopNotif").activeSelf);
        Assert.False(Fields.Get<GameObject>(home, "achievementNotif").activeSelf);
        // Progress for the default achievement type reaching valueToComplete 3 is expected to
        // raise the notice on the next SetSkin.
        PlayerPrefs.SetInt("Achievement_" + default(TypeAchievement), 3);
        home.SetSkin();
        Assert.True(Fields.Get<GameObject>(home, "achievementNotif").activeSelf);

        home.TryClick();
        Assert.True(Fields.Get<GameObject>(home, "SelectButton").activeSelf);

        // At level 1 Rescue1 is reachable, so Get shows; taking it makes Rescue1 current and the
        // preview moves on to Rescue2.
        GameController.ShareInstance.playerData.level = 1;
        home.SetSkin();
        Assert.True(Fields.Get<GameObject>(home, "GetButton").activeSelf);
        home.GetClick();
        Assert.Equal("Rescue1", GameData.GetDataString("CurrentTheme"));
        Assert.Equal("Rescue2", Fields.Get<SkeletonGraphic>(home, "playerFire").Skeleton.Skin.Name);
    }

    [Fact]
    public void HomeBuysACoinSkinOpensTheGoldShopAndWalksThePet()
    {
        Engine.Reset();
        PlayerPrefs.SetInt(PetUIManager.PetUsingKey, 1);
        PlayerPrefs.SetInt("Coin", 50);
        HomeSkinUI home = Home(5, 2);
        Assert.True(Fields.Get<GameObject>(home, "BuyButton").activeSelf);
        // Tab 2 offers Coin0 at 100; with 50 coins the buy fails with a toast and the balance
        // stays 50.
        home.BuyClick();
        Assert.Equal(50, SaveData.Instance.Coin);
        Assert.True(Fields.Get<GameObject>(ToastMgr.Instance, "panel").activeSelf);

        PlayerPrefs.SetInt("Coin", 150);
        // At 150 the buy succeeds, leaving 50.
        home.BuyClick();
        Assert.Equal(50, SaveData.Instance.Coin);
        Assert.Equal("Coin0", GameData.GetDataString("CurrentTheme"));

        Fields.Get<Button>(home, "goldShopButton").onClick.Invoke();
        Assert.True(shopController.SC.detailGold.activeSelf);

        // With Pig in use the pet skeleton shows, and after a second it has moved off the origin.
        RectTransform pet = Fields.Get<SkeletonGraphic>(home, "petSkeleton").GetComponent<RectTransform>();
        Assert.True(pet.gameObject.activeSelf);
        Engine.Run(1f);
        Assert.NotEqual(Vector2.zero, pet.anchoredPosition);
    }

    [Fact]
    public void HomeGivesTheOfferedSkinForAnAdThenTheHeartOffer()
    {
        Engine.Reset();
        Ads();
        // With skinList 4 then 7, the first ad stores 1 under the SKIN key for skin 4 and shows 7;
        // the second ad is expected to show the heart button.
        var skin = Make<GetSkinAdsHome>(true, ("playerFire", Obj().AddComponent<SkeletonGraphic>()), ("skinList", new[] { 4, 7 }), ("heathButton", Obj("Heart")));
        SkeletonGraphic fire = Fields.Get<SkeletonGraphic>(skin, "playerFire");
        Assert.Equal("4", fire.Skeleton.Skin.Name);

        skin.GetSkinAds();
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerController.SKIN + "_4"));
        Assert.Equal("7", fire.Skeleton.Skin.Name);
        skin.GetSkinAds();
        Assert.True(Fields.Get<GameObject>(skin, "heathButton").activeSelf);
    }

    // A library skin whose default skin puts its own hat on.
    private static T Ske<T>(string name) where T : Spine.Unity.SkeletonComponent
    {
        var data = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
        data.name = name;
        data.GetSkeletonData(true).DefaultSkin.SetAttachment("hat", "hat", new Spine.Attachment("hat_" + name));
        T ske = Obj(name).AddComponent<T>();
        ske.skeletonDataAsset = data;
        ske.initialSkinName = "";
        ske.gameObject.SetActive(true);
        return ske;
    }

    [Fact]
    public void MixedSkinsDressTheGachaSkinAndTheSkillOnSkeletonsAndUi()
    {
        Engine.Reset();
        var library = ScriptableObject.CreateInstance<SkinsLibrarySO>();
        // Three library entries, each with an animation and a UI skeleton, registered under the
        // path the mix manager is expected to load.
        library.arrSkins = Enumerable.Range(0, 3).Select(i => new SkinLibraryEntry { mainSke = Ske<SkeletonAnimation>("lib" + i), ogSke = Ske<SkeletonGraphic>("og" + i) }).ToArray();
        Engine.AddResource("Arr Character Library File/SkinCharacterLib", library);
        var gacha = ScriptableObject.CreateInstance<GachaFrenzySO>();
        // The gacha pack lists skins 0 and 1; with no indexes SetSkinSkeleton is expected to dress
        // the player from entry 1.
        gacha.listSkinsForCurrentPack.skins.AddRange(new[] { 0, 1 });
        Engine.AddResource("GachaFrenzySO", gacha);
        Make<StoreMainSkeleton>(true, ("mainSke", Ske<SkeletonAnimation>("store")), ("ogSke", Ske<SkeletonGraphic>("storeUi")));
        MixSkinsManager mix = Make<MixSkinsManager>(true);
        SkeletonAnimation player = Ske<SkeletonAnimation>("player");
        SkeletonGraphic ui = Ske<SkeletonGraphic>("ui");

        mix.SetSkinSkeleton(player);
        Assert.Equal("hat_lib1", player.Skeleton.FindSlot("hat").Attachment.Name);
        // Given 1 and 2, entry 2's hat ends up on the player, and a skill of 0 then puts entry 0's
        // hat on.
        mix.SetSkinSkeleton(player, 1, 2);
        Assert.Equal("hat_lib2", player.Skeleton.FindSlot("hat").Attachment.Name);
        mix.SetSkillSkeleton(player, 0);
        Assert.Equal("hat_lib0", player.Skeleton.FindSlot("hat").Attachment.Name);

        // The UI variants use each entry's ogSke, so their hats read og instead of lib.
        mix.SetSkinSkeletonGraphic(ui);
        Assert.Equal("hat_og1", ui.Skeleton.FindSlot("hat").Attachment.Name);
        mix.SetSkillSkeletonGraphic(ui, 2);
        Assert.Equal("hat_og2", ui.Skeleton.FindSlot("hat").Attachment.Name);
    }
}
