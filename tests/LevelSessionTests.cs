using System;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using DanielLochner.Assets.SimpleScrollSnap;
using ExaGames.Common.TimeBasedLifeSystem;
using Firebase.Analytics;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelSessionTests
{
    private static readonly Dictionary<string, GameObject> O = new Dictionary<string, GameObject>();

    /// <summary>
    /// Takes the fields as name/value pairs: an even index holds the field name, the next index
    /// holds its value. An odd-length list throws when it reads past the end, and a name that is
    /// not a string fails the cast.
    /// </summary>
    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// Objects start inactive by default, so a test can add components and set their fields before
    /// switching the object on. The object is registered under its name, and a later object with
    /// the same name replaces the entry.
    /// </summary>
    private static GameObject Obj(string name, bool active = false)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        O[name] = go;
        return go;
    }

    private static Collider2D Body(string name, string tag, bool trigger = true, bool active = true)
    {
        GameObject go = Obj(name, active);
        go.tag = tag;
        var collider = go.AddComponent<BoxCollider2D>();
        collider.isTrigger = trigger;
        return collider;
    }

    /// <summary>
    /// Looked up through the registry, so this is always the player of the most recently built
    /// level.
    /// </summary>
    private static Collider2D Player => O["Player"].GetComponent<Collider2D>();

    /// <summary>
    /// The saved coin balance, read from the "Coin" key.
    /// </summary>
    private static int Coins => PlayerPrefs.GetInt("Coin");

    /// <summary>
    /// Loads "Level1" (or the scene named), a level as its scene holds it: the central controllers,
    /// the player, CheckPoint1, the HUD, the UI with its hidden death popup and the content the test
    /// adds; "Level2" and the main menu follow it. Gives back the level's builder, for more levels alike.
    /// </summary>
    private static Action BuildLevel(Action content = null, int levelIndex = 3, string scene = "Level1")
    {
        // The registry is cleared here too, so names from an earlier test or an earlier load never
        // resolve to stale objects.
        Engine.Reset();
        O.Clear();
        // These statics survive between tests and scene loads, so each build starts from zero.
        GamePlayCanvasController.useMagnet = 0;
        StorageManager.playerReviveThisLevel = 0;
        ResourceController.Coin.SetCoinCollect(0);
        // The level is a builder rather than a one-off setup, so every load of its scene rebuilds
        // it. Returning it lets other scene names reuse the same layout.
        Action level = () =>
        {
            GameObject root = Obj("Level");
            Add<GameController>(root);
            Add<SceneManage>(root, "levelIndex", levelIndex, "particlesWin", new[] { Obj("Win0", true) }, "particlesWinCircle", Obj("Circle", true));
            Add<SoundManager>(root, "sfxSource", Obj("Sfx", true).AddComponent<AudioSource>(), "musicSource", Obj("Music", true).AddComponent<AudioSource>(),
                "clips", new[] { new AudioClip { name = "audio_coin_get" }, new AudioClip { name = "audio_button_sound_8" } });
            Add<ParticlesController>(root, "starFlashOne", Obj("Flash1", true).AddComponent<ParticleSystem>(), "starFlashTres", Obj("Flash3", true).AddComponent<ParticleSystem>());
            Add<UIController>(root, "winPanel", Obj("WinPanel"), "spawnEggPanel", Obj("EggPanel"), "fader", Obj("Fader"));
            Add<UiController>(root, "gemsPanel", Obj("GemsPanel", true), "boostItemObject", Obj("Boost"));
            Add<ManagerAds>(root, "apiInfor", new ApiInfor { IsUseReward = true, IsUseInterstitial = true, RewardId = "rewarded", InterstitialId = "interstitial" });
            Add<GameManager>(root, "waterAudioSource", Obj("Water", true).AddComponent<AudioSource>(), "gameBG", Obj("BG", true).AddComponent<SpriteRenderer>(),
                "gameBGSprite", new[] { new Sprite(), new Sprite() });
            Add<LevelManager>(root);
            Add<ComboButtonController>(root);
            GameObject ui = Obj("UIManager");
            Add<UIManager>(ui);
            Add<DeadPopup>(Obj("DeadPopup")).transform.SetParent(ui.transform);
            Obj("ProCamera", true).AddComponent<ProCamera2D>();

            GameObject checkPoint = Obj("CheckPoint1");
            // The revive test expects the player back at exactly this point, (1, 0, 0).
            checkPoint.transform.position = new Vector3(1f, 0f, 0f);
            checkPoint.AddComponent<BoxCollider2D>().isTrigger = true;
            Add<CheckPoint>(checkPoint, "displayTextAnimator", checkPoint.AddComponent<Animator>());

            // The player is a solid, non-trigger body, created inactive and switched on with the
            // other central objects below.
            GameObject player = Body("Player", "Player", false, false).gameObject;
            Add<PlayerController>(player, "cameraTarget", player.transform);

            GameObject hud = Obj("HUD");
            Add<GamePlayCanvasController>(hud, "textlv", hud.AddComponent<Text>(), "gamePanel", hud.AddComponent<RectTransform>(),
                "revivePanelObject", Obj("RevivePanel"), "pausePanelObject", Obj("PausePanel"), "levelInfoObj", Obj("LevelInfo"),
                "keyFireRect", Obj("KeyFire").AddComponent<RectTransform>(), "keyFakeBlack", Obj("KeyBlack", true).AddComponent<RectTransform>(),
                "heartRect", Obj("HeartSlot", true).AddComponent<RectTransform>(), "magnetRect", Obj("MagnetSlot", true).AddComponent<RectTransform>(),
                "musicCheck", Obj("MusicCheck"), "soundFXCheck", Obj("SoundCheck"), "vibrateCheck", Obj("VibrateCheck"),
                "timeMagnet", Obj("MagnetTime").AddComponent<TextMeshProUGUI>(), "starCollectionGroundImage", hud.AddComponent<Image>());
            // Test content is added before the central objects are switched on, so the controllers
            // see it when they start.
            content?.Invoke();

            // Switched on last, after every component and field is in place.
            foreach (GameObject go in new[] { root, checkPoint, player, hud, ui })
            {
                go.SetActive(true);
            }
        };
        // The next level and the main menu are registered as empty scenes, so buttons that load
        // them have a scene to go to.
        Engine.AddScene(scene, level);
        Engine.AddScene("Level2", () => { });
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        // Loading is only requested here. The steps below let it take effect before the test acts.
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
        return level;
    }

    private static CoinItem PlaceCoin(string name, float x)
    {
        // Created inactive and untagged, so the caller decides when the coin joins the level. Its
        // text object is registered as the coin's name plus "Text".
        Collider2D collider = Body(name, "Untagged", true, false);
        collider.transform.position = new Vector3(x, 0f, 0f);
        return Add<CoinItem>(collider.gameObject, "animator", collider.gameObject.AddComponent<Animator>(), "collider", collider, "textObject", Obj(name + "Text"));
    }

    [Fact]
    public void APlacedCoinFliesToThePlayerIsCountedSoundsAndIsGone()
    {
        CoinItem coin = null;
        BuildLevel(() =>
        {
            coin = PlaceCoin("Coin", 3f);
            // Two coins are active, so the level total is 2. Collecting one fills the star bar to
            // 1/2 = 0.5.
            PlaceCoin("Coin2", 9f).gameObject.SetActive(true);
            coin.gameObject.SetActive(true);
        });

        Engine.Touch(coin.GetComponent<Collider2D>(), Player);
        Engine.Run(0.1f);

        // Unity's equality reports a destroyed object as null.
        Assert.True(coin == null);
        Assert.Equal(1, UIController.instance.TotalMoneyCollect);
        Assert.Equal(1, GameManager.instance.coinCollectOfLevel);
        Assert.Equal(2, LevelManager.instance.totalAmountCoinInLevel);
        Assert.Equal(1, LevelManager.instance.currentAmountCoinCollectInLevel);
        Assert.Equal(0.5f, O["HUD"].GetComponent<Image>().fillAmount);
        Assert.True(O["Sfx"].GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void AQuestionBlockBreaksOnceAndItsCoinPopsThenHides()
    {
        QuestionBlockItemController block = null;
        CoinItem coin = null;
        var broke = new Sprite();
        BuildLevel(() =>
        {
            coin = PlaceCoin("BlockCoin", 0f);
            GameObject go = Obj("Block", true);
            block = Add<QuestionBlockItemController>(go, "spriteRenderer", go.AddComponent<SpriteRenderer>(), "brokeSprite", broke, "coinItem", coin);
        });

        // Timeline: by 0.15 s the coin shows and the sprite is the broken one. By 0.55 s its text
        // shows. By 1.05 s the coin is hidden again.
        block.Broke();
        Engine.Run(0.15f);
        Assert.True(coin.gameObject.activeSelf);
        Assert.Same(broke, block.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(0.4f);
        Assert.True(O["BlockCoinText"].activeSelf);
        Engine.Run(0.5f);
        Assert.False(coin.gameObject.activeSelf);

        // A second break must not show the coin again.
        block.Broke();
        Engine.Run(0.2f);
        Assert.False(coin.gameObject.activeSelf);
    }

    [Fact]
    public void AHeartGivesItsBoostForItsTimeAndAKeyBouncesAndPrompts()
    {
        Collider2D heart = null, key = null;
        BuildLevel(() =>
        {
            heart = Body("Heart", "Untagged");
            Add<HeartInGame>(heart.gameObject, "playerSkeleton", heart.gameObject.AddComponent<SkeletonAnimation>());
            Add<WhitePointTutorial>(O["Level"], "tutorialPanel", Obj("Tutorial"));
            key = Body("Key", "Untagged", false, false);
            Add<KeyLevelBoss>(key.gameObject, "rb2", key.gameObject.AddComponent<Rigidbody2D>());
        });
        Engine.Touch(heart, Player);
        Assert.Equal(ZalnorioConstants.BOOST_HEART, UiController.instance.boostItem);
        Assert.True(O["Boost"].activeSelf);
        Assert.False(heart.gameObject.activeSelf);
        // The boost is expected to end after about 15 s, so 15.1 s is just past it.
        Engine.Run(15.1f);
        Assert.False(O["Boost"].activeSelf);

        // The key is switched on only now, so its upward push on enabling can be checked.
        key.gameObject.SetActive(true);
        Assert.True(key.GetComponent<Rigidbody2D>().velocity.y > 0f);
        Engine.Touch(key, Player);
        Assert.Equal("5", WhitePointTutorial.instance.currentTutorial);
        Assert.True(O["Tutorial"].activeSelf);
    }

    [Fact]
    public void SkillsAndSkinsAreGivenOnlyWhenNotOwnedAndGoblinsOnce()
    {
        Collider2D skill = null, goblin = null, skin = null;
        Collider2D Item<T>(string name, string indexField, int index) where T : MonoBehaviour
        {
            Collider2D item = Body(name, "Untagged", true, false);
            Add<T>(item.gameObject, "itemSkeleton", item.gameObject.AddComponent<SkeletonAnimation>(), indexField, index, "playerAvatar", item.gameObject.AddComponent<SpriteRenderer>());
            item.gameObject.SetActive(true);
            return item;
        }
        BuildLevel(() =>
        {
            // Skill index 1 is "Ice", so the skill saves "Skill_Ice". Skin "Boy" starts unlocked
            // and "Ninja" does not, so skin index 1 is the one granted.
            Fields.Set(O["Player"].GetComponent<PlayerController>(), "skills", new List<PlayerController.Skill> { new PlayerController.Skill { name = "Fire" }, new PlayerController.Skill { name = "Ice" } });
            Fields.Set(O["Player"].GetComponent<PlayerController>(), "skins", new List<PlayerController.Skin> { new PlayerController.Skin { name = "Boy", unlocked = true }, new PlayerController.Skin { name = "Ninja" } });
            skill = Item<SkillInGame>("Skill", "skillIndex", 1);
            goblin = Item<SkillInGame>("Goblin", "skillIndex", 3);
            skin = Item<SkinInGame>("Skin", "skinIndex", 1);
        });
        // Items are touched by a "Spider"-tagged body, not by the player.
        Collider2D spider = Body("Spider", "Spider", false);
        string Anim(Collider2D item) => item.GetComponent<SkeletonAnimation>().AnimationName;

        Engine.Touch(skill, spider);
        Assert.Equal(1, PlayerPrefs.GetInt("Skill_Ice"));
        Assert.Equal("1", Anim(skill));

        // The goblin is saved once. A second touch only plays "Idle".
        Engine.Touch(goblin, spider);
        Assert.Equal(1, PlayerPrefs.GetInt("Goblin_0"));
        Engine.Run(1.6f);
        Assert.Equal("3", Anim(goblin));
        Engine.Touch(goblin, spider);
        Assert.Equal("Idle", Anim(goblin));

        Engine.Touch(skin, spider);
        Assert.Equal(1, PlayerPrefs.GetInt("Skin_Ninja"));
        Engine.Touch(skin, spider);
        Assert.Equal("Idle", Anim(skin));
    }

    [Fact]
    public void ATouchedCheckpointBecomesTheRespawnPointWithItsSoundAndEffects()
    {
        BuildLevel(() =>
        {
            foreach (string name in new[] { "CheckPoint2", "CheckPoint3" })
            {
                Collider2D collider = Body(name, "Untagged", true, false);
                Add<CheckPoint>(collider.gameObject, "displayTextAnimator", collider.gameObject.AddComponent<Animator>());
                collider.gameObject.SetActive(true);
            }
        });
        CheckPoint second = O["CheckPoint2"].GetComponent<CheckPoint>();
        CheckPoint third = O["CheckPoint3"].GetComponent<CheckPoint>();
        // Before any touch, the level's respawn point is CheckPoint1.
        Assert.Same(O["CheckPoint1"].GetComponent<CheckPoint>(), LevelManager.instance.checkPoint);

        Engine.Touch(second.GetComponent<Collider2D>(), Player);
        Assert.Same(second, LevelManager.instance.checkPoint);
        Assert.True(second.GetComponent<Animator>().GetBool("active"));
        Assert.True(O["Flash1"].GetComponent<ParticleSystem>().isPlaying);
        Assert.True(O["Sfx"].GetComponent<AudioSource>().isPlaying);

        // Moved before the touch, so the respawn position returned is the checkpoint's current
        // place, (7, 2, 0).
        third.transform.position = new Vector3(7f, 2f, 0f);
        Engine.Touch(third.GetComponent<Collider2D>(), Player);
        Assert.Same(third, LevelManager.instance.checkPoint);
        Assert.Equal(new Vector3(7f, 2f, 0f), LevelManager.instance.GetCheckPointPos());
    }

    /// <summary>
    /// The three slider slots x2, x3 and x5 lie between the four limits 300, 0, -200 and -300.
    /// </summary>
    private static VictoryPopup AddVictoryPopup(GameObject parent)
    {
        GameObject go = Obj("VictoryPopup");
        go.transform.SetParent(parent.transform);
        TextMeshProUGUI Slot(string text) { var slot = Obj(text, true).AddComponent<TextMeshProUGUI>(); slot.text = text; return slot; }
        return Add<VictoryPopup>(go, "rewardCoinButton", Obj("RewardButton", true).AddComponent<Button>(), "noThanksButton", Obj("NoThanks", true).AddComponent<Button>(),
            "valueRewardCoinText", go.AddComponent<TextMeshProUGUI>(), "valueCoinCollectedValueText", Obj("Collected", true).AddComponent<TextMeshProUGUI>(),
            "listEffectWin", new List<ParticleSystem> { Obj("Confetti", true).AddComponent<ParticleSystem>() }, "blockClickObj", Obj("Block"),
            "arrowRect", Obj("Arrow", true).AddComponent<RectTransform>(), "listLimitPosXSlotSlider", new List<float> { 300f, 0f, -200f, -300f },
            "listTextSlotSlider", new List<TextMeshProUGUI> { Slot("x2"), Slot("x3"), Slot("x5") });
    }

    private static void AddWinUI()
    {
        GameObject ui = O["UIManager"];
        Add<MainUI>(ui, "victoryPopup", AddVictoryPopup(ui));
        Add<txt_Complance>(Obj("Complete")).transform.SetParent(ui.transform);
    }

    [Fact]
    public void CheckWinRunsTheWinFlowOnceAndSavesTheFirstWin()
    {
        BuildLevel(AddWinUI);
        // With one revive used this level, the win flow is expected to also show the completion
        // text.
        StorageManager.playerReviveThisLevel = 1;
        int stock = LevelController.stockLevelId;
        int won = ShowInterData.countWon;
        PlayerController.instance.hp = 10;

        // While not yet won, CheckWin restores hp to 300 and shows nothing.
        GameManager.instance.CheckWin();
        Assert.Equal(300, PlayerController.instance.hp);
        Assert.False(O["VictoryPopup"].activeSelf);
        Assert.Equal(won, ShowInterData.countWon);

        GameManager.instance.win = true;
        // A second call must not repeat the win flow: the win count rises by 1, not 2.
        GameManager.instance.CheckWin();
        GameManager.instance.CheckWin();
        // The win key carries the level index, 3.
        Assert.Equal(1, PlayerPrefs.GetInt("_win3"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoSkin_4"));
        Assert.Equal(won + 1, ShowInterData.countWon);
        Engine.Run(1.3f);
        Assert.True(O["VictoryPopup"].activeSelf);
        Assert.True(O["Complete"].activeSelf);
        Assert.Equal(stock + 1, LevelController.stockLevelId);
    }

    /// <summary>
    /// The balance is 100 and 40 coins are collected. No thanks pays 100 + 40 = 140. An early claim
    /// lands on x2: 100 + 80 = 180. After waiting a further 3.6 s it lands on x5: 100 + 200 = 300.
    /// </summary>
    [Theory]
    [InlineData(true, 0f, 180)]
    [InlineData(true, 3.6f, 300)]
    [InlineData(false, 0f, 140)]
    public void TheVictoryPopupPaysTheSliderMultipleOrThePlainCoins(bool reward, float wait, int expected)
    {
        BuildLevel(AddWinUI);
        PlayerPrefs.SetInt("Coin", 100);
        ResourceController.Coin.SetCoinCollect(40);
        O["VictoryPopup"].SetActive(true);
        // The "no thanks" button stays hidden for roughly the first two seconds.
        Engine.Run(0.1f);
        Assert.False(O["NoThanks"].activeSelf);
        Engine.Run(2f + wait);
        Assert.True(O["NoThanks"].activeSelf);

        (reward ? O["RewardButton"] : O["NoThanks"]).GetComponent<Button>().onClick.Invoke();

        Assert.Equal(expected, Coins);
        Assert.Equal(0, ResourceController.Coin.GetCoinCollect());
        Assert.False(O["VictoryPopup"].activeSelf);
    }

    [Fact]
    public void ReviveByCoinsOrAdPutsThePlayerBackProtectedAndNoReviveShowsTheDeathPopup()
    {
        BuildLevel();
        PlayerPrefs.SetInt("Coin", 150);
        PlayerController player = PlayerController.instance;
        player.transform.position = new Vector3(5f, 5f, 0f);
        // A 300-point hit is lethal, so the revive panel opens and the game fails.
        player.HitDame(300, Vector3.zero, false);
        Assert.True(O["RevivePanel"].activeSelf);
        Assert.Equal(GameState.Fail, GameManager.instance.gameState);

        // Reviving costs 100 coins: 150 leaves 50.
        GamePlayCanvasController.instance.ReviveWithCoinBtnClick();

        Assert.Equal(50, Coins);
        Assert.False(O["RevivePanel"].activeSelf);
        Assert.Equal(new Vector3(1f, 0f, 0f), player.transform.position);
        Assert.Equal(300, player.hp);
        Assert.Equal(GameState.Play, GameManager.instance.gameState);
        Assert.True(player.IsProtected);
        Assert.Contains(O["ProCamera"].GetComponent<ProCamera2D>().CameraTargets, t => t.TargetTransform == player.cameraTarget);
        // Protection and the extra camera target are gone within 0.6 s.
        Engine.Run(0.6f);
        Assert.False(player.IsProtected);
        Assert.Empty(O["ProCamera"].GetComponent<ProCamera2D>().CameraTargets);

        player.HitDame(300, Vector3.zero, false);
        // With only 50 coins left, the coin revive does nothing and the panel stays open. The ad
        // revive still works.
        GamePlayCanvasController.instance.ReviveWithCoinBtnClick();
        Assert.True(O["RevivePanel"].activeSelf);
        GamePlayCanvasController.instance.ReviveWithAdsBtnClick();
        Assert.False(O["RevivePanel"].activeSelf);

        GamePlayCanvasController.instance.ShowRevivePanel();
        GamePlayCanvasController.instance.NoReviveBtnClick();
        Assert.False(O["RevivePanel"].activeSelf);
        Assert.True(O["DeadPopup"].activeSelf);
    }

    [Fact]
    public void TurretStopsFiringWhenThePlayerDies()
    {
        Collider2D trap = null;
        BuildLevel(() =>
        {
            Fields.Set(O["Level"].GetComponent<UiController>(), "bullet", Obj("Bullet"));
            GameObject gun = Obj("Gun", true);
            Add<GunController>(gun, "gunSke", gun.AddComponent<SkeletonAnimation>(), "posSpawnBullet", gun.transform, "speedBullet", 18f, "timeDelayShoot", 0.5f);
            trap = Body("Trap", "Untagged");
            Add<TriggerAttackPlayer>(trap.gameObject, "dameAttack", 2);
        });
        // Shots are counted by the gun sound's log entries.
        int Shots() => Engine.Logs.FindAll(l => l.message.Contains(ZalnorioConstants.SFX_GL)).Count;
        Engine.Run(6f);
        Assert.True(Shots() > 0);

        Engine.Touch(trap, Player);
        Engine.Run(8f);
        Assert.Equal(GameState.Fail, GameManager.instance.gameState);
        // After the player dies, the count must not rise.
        int shots = Shots();
        Engine.Run(8f);
        Assert.Equal(shots, Shots());
    }

    private static void AddSkins()
    {
        // Two player skins and three chest skeletons.
        SkeletonDataAsset Data() => ScriptableObject.CreateInstance<SkeletonDataAsset>();
        Add<ListCharacterSkin>(O["Level"], "playerSkin", new[] { new ListCharacterSkin.PlayerSkin { skeletonData = Data() }, new ListCharacterSkin.PlayerSkin { skeletonData = Data() } },
            "skeletonDataChest", new[] { Data(), Data(), Data() });
    }

    [Fact]
    public void TheCageOpensOnlyWhenBothKeysArriveAndItsTreasurePaysOnce()
    {
        Collider2D cage = null;
        BuildLevel(() =>
        {
            AddSkins();
            cage = Body("Cage", "Untagged", true, false);
            Add<Cage>(cage.gameObject, "cageAnimation", Obj("CageSkeleton", true).AddComponent<SkeletonAnimation>(), "fireHead", Obj("FireHead"));
            cage.gameObject.SetActive(true);
        });
        Cage cageOf = cage.GetComponent<Cage>();

        // The ice key alone must not open the cage. Both keys are needed.
        Engine.Touch(Body("Ice", "IceKey"), cage);
        Assert.NotEqual("Cage/Open_Cage", cageOf.cageAnimation.AnimationName);
        Engine.Touch(Body("Fire", "FireKey"), cage);
        Assert.Equal("Cage/Open_Cage", cageOf.cageAnimation.AnimationName);
        Assert.True(O["Flash3"].GetComponent<ParticleSystem>().isPlaying);
        Engine.Run(0.1f);
        Assert.Equal("Key/Acction1", cageOf.fireSkeleton.AnimationName);
        Engine.Run(1.1f);
        Assert.Equal("Key/Idle", cageOf.fireSkeleton.AnimationName);

        Collider2D treasure = Body("Treasure", "TreasureNormal");
        // Touched twice by the treasure, yet it pays a single coin.
        Engine.Touch(treasure, cage);
        Engine.Touch(treasure, cage);
        Assert.Equal(1, UIController.instance.coinInGame);
        Assert.True(O["WinPanel"].activeSelf);
    }

    /// <summary>
    /// Level indices are zero-based, so index 1 is level two. It shows the egg panel and pays no
    /// coin.
    /// </summary>
    [Theory]
    [InlineData(3, "WinPanel", 1)]
    [InlineData(1, "EggPanel", 0)]
    public void ATouchedChestOpensOnceAndGivesTheWinPanelOrOnLevelTwoTheEggPanel(int levelIndex, string panel, int coins)
    {
        Collider2D chest = null;
        BuildLevel(() =>
        {
            AddSkins();
            Add<ListBackground>(O["Level"], "backgrounds", new[] { Obj("EggBackground") });
            Add<UnboxArt>(O["Level"], "unboxArts", new[] { Obj("UnboxArt") });
            chest = Body("Chest", "Untagged", true, false);
            Add<ChestInGame>(chest.gameObject, "skeleton", chest.gameObject.AddComponent<SkeletonAnimation>(), "myColiider", chest);
            chest.gameObject.SetActive(true);
        }, levelIndex);

        // The second touch must not open the chest again.
        Engine.Touch(chest, Player);
        Engine.Touch(chest, Player);

        Assert.True(O[panel].activeSelf);
        Assert.Equal(coins, UIController.instance.coinInGame);
        Assert.Equal("Treasure/Normal/Open", chest.GetComponent<SkeletonAnimation>().AnimationName);
        Engine.Run(1f);
        Assert.NotNull(GameObject.Find("Win0(Clone)"));
    }

    [Fact]
    public void CoinsKillsAndWinsInPlayAdvanceTheirAchievementsCollectedOnceOrDoubledByAnAd()
    {
        Collider2D chest = null;
        CoinItem coin = null;
        GameObject enemy = null;
        BuildLevel(() =>
        {
            AddSkins();
            chest = Body("Chest", "Untagged", true, false);
            Add<ChestInGame>(chest.gameObject, "skeleton", chest.gameObject.AddComponent<SkeletonAnimation>(), "myColiider", chest);
            coin = PlaceCoin("Coin", 3f);
            // A single enemy is shot below, so the kill goal of 2 shows 1/2 and fills to 0.5.
            var (go, sk) = EnemiesTests.Enemy(EnemiesTests.Anim("run"), EnemiesTests.Anim("die"));
            Add<EnemyHpCtr>(go);
            var e3 = Add<E3Controllor>(go, "timeDelayAttack", 100f, "timeDelayAttackStart", 100f);
            EnemiesTests.Set(e3, "skeleton", sk, "transEnd", EnemiesTests.Point(-10f), "transBomb", EnemiesTests.Point(-1f, 0f, go.transform));
            foreach (GameObject o in new[] { chest.gameObject, coin.gameObject, enemy = go })
            {
                o.SetActive(true);
            }
        });

        Engine.Touch(coin.GetComponent<Collider2D>(), Player);
        Engine.Run(0.1f);
        EnemiesTests.Shoot(enemy);
        Engine.Touch(chest, Player);
        Add<SaveData>(Obj("SaveData", true));
        // The rows are: collect 1 coin for 40 coins, complete 1 level for 2 hearts, and kill 2
        // enemies for 5 coins.
        AchievementsPanel panel = DailyRewardsTests.Achievements(out var rows, (TypeAchievement.CollectCoin, 1, TypeItem.COIN, 40),
            (TypeAchievement.CompleteTheLevel, 1, TypeItem.HEART, 2), (TypeAchievement.TotalKillTheEnemy, 2, TypeItem.COIN, 5));

        Assert.Equal("1/2", Fields.Get<TextMeshProUGUI>(rows[2], "progressValueText").text);
        Assert.Equal(0.5f, Fields.Get<Image>(rows[2], "progressFillImage").fillAmount);
        Button collect = Fields.Get<Button>(rows[0], "collectRewardButton");
        collect.onClick.Invoke();
        // Collecting twice pays 40 once, and the collected row moves to the last place, sibling
        // index 2.
        collect.onClick.Invoke();
        Assert.Equal(40, Coins);
        Assert.Equal(2, rows[0].transform.GetSiblingIndex());
        // Doubled by the ad, the 2-heart reward gives 4.
        Fields.Get<Button>(rows[1], "collectX2RewardButton").onClick.Invoke();
        Assert.Equal(4, SaveData.Instance.Heart);
        Assert.True(rows[1].IsRewardCollected());
        Fields.Get<Button>(panel, "closePanelButton").onClick.Invoke();
        Assert.True(Fields.Get<Animator>(panel, "animator").GetBool("end_Show"));
    }

    [Theory]
    [InlineData(StaticValue.privateChest.coin, "Coin", "CoinReward")]
    [InlineData(StaticValue.privateChest.health, "Heart", "HeartReward")]
    public void TheChestPopupGrantsItsRewardOnceWhenItHasOpened(StaticValue.privateChest type, string key, string shown)
    {
        Engine.Reset();
        Add<UIManager>(Obj("UIManager", true));
        GameObject box = Obj("Box");
        ItemBoxOpenChest chest = Add<ItemBoxOpenChest>(box, "skeletonBox", box.AddComponent<SkeletonGraphic>(), "anim_Close", "Close", "anim_Open", "Open", "anim_OpenIdle", "OpenIdle",
            "objReward", Obj("Reward").AddComponent<RectTransform>(), "objCoinReward", Obj("CoinReward"), "objHeartReward", Obj("HeartReward"), "rewardType", type);
        box.SetActive(true);
        // The chest is given a second to settle before it is opened.
        Engine.Run(1f);

        chest.OpenChest();
        // Opened twice, yet the reward of 10 and the analytics event each come once.
        chest.OpenChest();
        Engine.Run(1.1f);

        Assert.Equal(10, PlayerPrefs.GetInt(key));
        Assert.True(O[shown].activeSelf);
        Assert.True(O["Reward"].activeSelf);
        Assert.Single(FirebaseAnalytics.Logged);
    }

    [Fact]
    public void GemsBurstFromTheirAnchorsFlyToTheGemCounterAndAreCountedAndThePanelHides()
    {
        GameObject gem = null;
        BuildLevel(() =>
        {
            gem = Obj("Gem", true);
            gem.transform.SetParent(Obj("Prefabs").transform);
            var body = gem.AddComponent<Rigidbody2D>();
            Add<GemItem>(gem, "rb2", body, "boxCollider2D", gem.AddComponent<BoxCollider2D>(), "vFX", Obj("GemVfx", true));
            Fields.Set(O["Level"].GetComponent<UiController>(), "addDiamon", gem);
            GameObject panel = O["GemsPanel"];
            panel.SetActive(false);
            panel.transform.position = new Vector3(0f, 10f, 0f);
            Fields.Set(O["HUD"].GetComponent<GamePlayCanvasController>(), "gemsUI", Add<GemsUI>(panel, "animator", panel.AddComponent<Animator>(),
                "posGem1", Obj("Anchor1", true).transform, "posGem2", Obj("Anchor2", true).transform, "posGem3", Obj("Anchor3", true).transform));
        });
        // Created after the build, so the ground body stays active and outside the level.
        Collider2D obstacle = Body("Ground", "Obstacle", false);

        O["GemsPanel"].SetActive(true);
        GemItem[] gems = O["Anchor2"].GetComponentsInChildren<GemItem>();
        // Nine gems burst out, each starting upward at 5.
        Assert.Equal(9, Object.FindObjectsOfType<GemItem>().Length);
        Assert.Equal(5f, gems[0].GetComponent<Rigidbody2D>().velocity.y);

        // A gem hitting the ground is hidden and leaves its effect, so 8 of the 9 reach the
        // counter.
        Engine.Touch(gems[0].GetComponent<Collider2D>(), obstacle);
        Assert.False(gems[0].gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("GemVfx(Clone)"));

        GamePlayCanvasController.instance.ShowGemAdd();
        Assert.True(O["GemsPanel"].GetComponent<Animator>().GetBool("HIDE"));
        // The panel hides within 0.6 s of the hide flag. The gems arrive and are counted within
        // the next 2 s.
        Engine.Run(0.6f);
        Assert.False(O["GemsPanel"].activeSelf);
        Assert.Empty(ComboButtonController.instance.gemInGame);
        Engine.Run(2f);
        Assert.Equal(8, ComboButtonController.instance.gemInGame.Count);
        Assert.Empty(Object.FindObjectsOfType<GemItem>());
    }

    [Fact]
    public void TheRewardChestRevealsItsGemsAndSkinOnTheHappyEvent()
    {
        Engine.Reset();
        var skeleton = Obj("GemChest").AddComponent<SkeletonGraphic>();
        skeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        Spine.ExposedList<Spine.Animation> animations = skeleton.skeletonDataAsset.GetSkeletonData(false).Animations;
        // "Opening-2" lasts 0.5 s, then the "happy" event comes 0.3 s into the next animation.
        // That is 0.8 s in all: nothing shows at 0.7 s, and everything shows at 0.9 s.
        animations.Add(new Spine.Animation("Opening-2", 0.5f));
        animations.Add(new Spine.Animation("odpowiedz", 1f, new Spine.Event(0.3f, new Spine.EventData("happy"))));
        Add<HeadSkinCompleted>(Obj("Head"), "headImage", O["Head"].AddComponent<Image>(), "headSprites", new[] { new Sprite(), new Sprite() });
        // The reward's skin index, 1, is expected on the head.
        Add<GemCompleted>(skeleton.gameObject, "skeletonSkin", skeleton, "headSkin", O["Head"], "btnClose", Obj("Close"), "txt_Chose", Obj("Choose"), "btn_AdsGem", Obj("AdsGem"),
            "gem1", Obj("Gem1"), "gem2", Obj("Gem2"), "gem3", Obj("Gem3")).idSkinReward = 1;
        foreach (string gem in new[] { "Gem1", "Gem2", "Gem3" })
        {
            O[gem].AddComponent<Vibrating>();
        }

        skeleton.gameObject.SetActive(true);
        Assert.Equal("Opening-2", skeleton.AnimationState.GetCurrent(0).Animation.Name);
        Engine.Run(0.7f);
        Assert.False(O["Close"].activeSelf || O["Gem1"].activeSelf);
        Engine.Run(0.2f);

        Assert.True(O["Gem1"].activeSelf && O["Gem2"].activeSelf && O["Gem3"].activeSelf && O["Head"].activeSelf && O["Close"].activeSelf);
        Assert.Equal(1, O["Head"].GetComponent<HeadSkinCompleted>().indexSkin);
    }

    [Fact]
    public void TheHudPausesResumesSavesItsTogglesAndPaysItsAdRewards()
    {
        BuildLevel();
        GamePlayCanvasController hud = GamePlayCanvasController.instance;
        Assert.True(O["MusicCheck"].activeSelf);

        hud.PauseBtnClick();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(O["PausePanel"].activeSelf);
        hud.ResumeBtnClick();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(O["PausePanel"].activeSelf);
        Assert.Equal(GameState.Play, GameManager.instance.gameState);

        hud.MusicButtonClick();
        hud.SoundFXButtonClick();
        hud.VibrateButtonClick();
        // All three toggles start on and are switched off, so each saved value is 0.
        Assert.Equal(0, PlayerPrefs.GetInt(GameController.MusicKey) + PlayerPrefs.GetInt(GameController.SoundKey) + PlayerPrefs.GetInt(GameController.VibrateKey));
        Assert.False(O["MusicCheck"].activeSelf || O["SoundCheck"].activeSelf || O["VibrateCheck"].activeSelf);

        GameManager.instance.coinCollectOfLevel = 30;
        hud.DoubleRewardBtnClick();
        hud.OnPressGoldFreeBtnClick();
        Assert.Equal(130, Coins);
    }

    /// <summary>
    /// A coin skip costs 200: 300 leaves 100 and loads Level2. With 150 there is too little, so
    /// nothing loads and the pause (time scale 0) remains.
    /// </summary>
    [Theory]
    [InlineData("ReplayBtnClick", 0, "Level1", 0)]
    [InlineData("HomeBtnClick", 0, SceneName.MAIN_MENU, 0)]
    [InlineData("NextBtnClick", 0, "Level2", 0)]
    [InlineData("SkipLevelCoinBtnClick", 300, "Level2", 100)]
    [InlineData("SkipLevelCoinBtnClick", 150, "Level1", 150)]
    [InlineData("SkipLevelAdsBtnClick", 0, "Level2", 0)]
    public void TheHudButtonsLoadTheirLevel(string button, int coins, string scene, int coinsLeft)
    {
        BuildLevel();
        PlayerPrefs.SetInt("Coin", coins);
        // Paused first, so the expected time scale also shows whether a button resets it.
        GamePlayCanvasController.instance.PauseBtnClick();

        typeof(GamePlayCanvasController).GetMethod(button).Invoke(GamePlayCanvasController.instance, null);
        Engine.Step();

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(coinsLeft, Coins);
        Assert.Equal(scene == "Level1" && coins > 0 ? 0f : 1f, Time.timeScale);
    }

    [Fact]
    public void TheMagnetFliesToItsSlotThenCountsDownOnlyWhilePlaying()
    {
        BuildLevel();
        GamePlayCanvasController hud = GamePlayCanvasController.instance;
        var dispatched = new List<object>();
        EventDispatcherSolo.current.AddListener(EventName.DE_ACTIVE_OR_STOP_SPECIALaWEAPON, dispatched.Add);

        // The icon flies for about half a second. The countdown then starts at 15 s.
        hud.SetPosMagnet(new Vector2(4f, 4f));
        Assert.False(O["MagnetTime"].activeSelf);
        Engine.Run(0.55f);
        Assert.True(O["MagnetTime"].activeSelf);
        Assert.Equal("00:15", O["MagnetTime"].GetComponent<TextMeshProUGUI>().text);
        Engine.Run(1f);
        float left = GameManager.instance.timeCountMagnet;
        Assert.InRange(left, 13.5f, 14.5f);

        // Paused, the countdown does not move.
        hud.PauseBtnClick();
        Engine.Run(1f);
        Assert.Equal(left, GameManager.instance.timeCountMagnet);
        hud.ResumeBtnClick();
        // Once it runs out, the magnet is off, the timer is back at 15 s, and the stop event is
        // sent exactly once.
        Engine.Run(20f);

        Assert.Equal(0f, GamePlayCanvasController.useMagnet);
        Assert.False(O["MagnetTime"].activeSelf);
        Assert.Equal(15f, GameManager.instance.timeCountMagnet);
        Assert.Single(dispatched);
    }

    [Fact]
    public void KeyAndHeartIconsFlyToTheirSlots()
    {
        BuildLevel();
        GamePlayCanvasController hud = GamePlayCanvasController.instance;
        O["HeartSlot"].transform.position = new Vector3(-3f, 8f, 0f);
        bool arrived = false;

        // Sent with the first flag false, the key arrives and calls back without showing the fire
        // key. Sent with true, it swaps the black key for the fire key.
        hud.SetPosKey(false, Vector2.zero, new Vector2(5f, 5f), () => arrived = true, true);
        Engine.Run(0.55f);
        Assert.True(arrived);
        Assert.False(O["KeyFire"].activeSelf);
        hud.SetPosKey(true, Vector2.zero, new Vector2(5f, 5f));
        Engine.Run(0.55f);
        Assert.True(O["KeyFire"].activeSelf);
        Assert.False(O["KeyBlack"].activeSelf);

        // The heart first rises (y > 0 at 0.25 s), then ends on its slot at (-3, 8, 0) and hides
        // by 0.55 s.
        hud.SetPosHeart(Vector2.zero);
        Engine.Run(0.25f);
        GameObject heart = GameObject.Find("Heart");
        Assert.True(heart.transform.position.y > 0f);
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(-3f, 8f, 0f), heart.transform.position);
        Assert.False(heart.activeSelf);
    }

    [Fact]
    public void WaterAmbienceFadesInAndOutWithTheWaterCountAndTheBackgroundFollowsTheTheme()
    {
        BuildLevel(() =>
        {
            GameObject background = Obj("Background", true);
            Obj("Theme0", true).transform.SetParent(background.transform);
            Obj("Theme1", true).transform.SetParent(background.transform);
            // Level id 2 is Theme2, which is the second child and the second background sprite.
            Add<CurrentLevelController>(O["Level"], "levelId", 2, "background", background);
        });
        AudioSource water = O["Water"].GetComponent<AudioSource>();
        water.clip = new AudioClip();
        water.loop = true;

        // While water is present the sound fades in: between 0.3 and 0.9 at 0.7 s, and full by 1.7
        // s. With none it fades out, still playing at 1 s and stopped by 1.4 s.
        GameManager.waterCount = 1;
        Engine.Step();
        Assert.True(water.isPlaying);
        Engine.Run(0.7f);
        Assert.InRange(water.volume, 0.3f, 0.9f);
        Engine.Run(1f);
        Assert.Equal(1f, water.volume);
        GameManager.waterCount = 0;
        Engine.Run(1f);
        Assert.True(water.isPlaying);
        Engine.Run(0.4f);
        Assert.False(water.isPlaying);

        GameManager.instance.SetTheme();
        Assert.Equal(LevelTheme.Theme2, GameManager.instance.levelTheme);
        Assert.False(O["Theme0"].activeSelf);
        Assert.True(O["Theme1"].activeSelf);
        Assert.Same(GameManager.instance.gameBGSprite[1], O["BG"].GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TimedEffectsHideOrLeaveWhenTheirTimeIsUp()
    {
        Engine.Reset();
        // Expected lifetimes: the heart effect under 0.2 s, the item at 0.3 s, "Me" at 0.5 s, and
        // "Lv" and the coin value by 1.1 s. "Lv" leaves a smoke copy behind.
        Add<DestroyMe>(Obj("Me", true), "aliveTime", 0.5f);
        Add<DestroyLv>(Obj("Lv", true), "aliveTime", 1, "Effect", Obj("Smoke", true));
        Add<DelayHideItem>(Obj("Item", true), "timeDelay", 0.3f);
        GameObject coin = Obj("CoinValue", true);
        Add<EffValueCoin>(coin, "text", coin.AddComponent<TextMeshPro>()).SetValue(5);
        Add<EffectHeart>(Obj("HeartEffect", true));

        Engine.Run(0.2f);
        Assert.False(O["HeartEffect"].activeSelf);
        Assert.Equal("+5", coin.GetComponent<TextMeshPro>().text);
        Assert.True(coin.transform.position.y > 0.1f);
        Engine.Run(0.2f);
        Assert.False(O["Item"].activeSelf);
        Engine.Run(0.2f);
        Assert.True(O["Me"] == null);
        Engine.Run(0.5f);
        Assert.True(O["Lv"] == null);
        Assert.True(coin == null);
        Assert.NotNull(GameObject.Find("Smoke(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ARescueLevelIsWonByBothKeysAtTheCageAndReachesItsLevelCompleteScreen(bool revive)
    {
        BuildLevel(() =>
        {
            RescueLevel();
            AddWinUI();
            Add<GetSkinController>(O["Level"]);
        });
        Collider2D cage = O["Cage"].GetComponent<Collider2D>();
        // With a revive, the completion text is expected on the victory screen; without one, it is
        // not.
        if (revive)
        {
            PlayerPrefs.SetInt("Coin", 100);
            PlayerController.instance.HitDame(300, Vector3.zero, false);
            GamePlayCanvasController.instance.ReviveWithCoinBtnClick();
        }

        Engine.Touch(Body("Ice", "IceKey"), cage);
        Engine.Run(0.5f);
        // The ice key alone leaves the ice door in place. The fire key removes it and wins.
        Assert.True(O["IceDoor"].activeSelf);
        Engine.Touch(Body("Fire", "FireKey"), cage);
        Engine.Step();
        Assert.False(O["IceDoor"].activeSelf);
        Assert.True(GameManager.instance.win);
        Engine.Run(1.3f);

        Assert.True(O["VictoryPopup"].activeSelf);
        Assert.Equal(revive, O["Complete"].activeSelf);
        Assert.Equal(1, new AchievementInfo { typeAchievement = TypeAchievement.CompleteTheLevel }.GetAchievementComplete());
    }

    [Fact]
    public void TheHudShowsTheWorldNameAndNumberOfTheLevelLoaded()
    {
        BuildLevel(() => Add<SceneMgr>(O["Level"]), 3, "level23");

        SceneMgr.Instance.LoadScene(23);
        Engine.Run(1.5f);

        Assert.Equal("Theme2 3", O["HUD"].GetComponent<Text>().text);
    }

    /// <summary>
    /// A rescue level numbered as its scene: a cage that the keys open, the ice door and three coins.
    /// </summary>
    private static void RescueLevel()
    {
        AddSkins();
        // The level index is the scene name's last digit minus one: "Level1" gives 0 and "level03"
        // gives 2. Only the final character is read.
        Fields.Set(O["Level"].GetComponent<SceneManage>(), "levelIndex", SceneManager.GetActiveScene().name[^1] - '1');
        Collider2D cage = Body("Cage", "Untagged", true, false);
        Add<Cage>(cage.gameObject, "cageAnimation", Obj("CageSkeleton", true).AddComponent<SkeletonAnimation>(), "fireHead", Obj("FireHead"));
        GameObject door = Obj("Door", true);
        door.AddComponent<Animator>();
        door.AddComponent<openDoorIce>().IceDoor = Obj("IceDoor", true);
        for (int i = 0; i < 3; i++)
        {
            PlaceCoin("Coin" + i, 3f + i).gameObject.SetActive(true);
        }
        cage.gameObject.SetActive(true);
    }

    /// <summary>
    /// The level select: its loader and data, the level info panel (hidden), the panel and four levels,
    /// each with its panel item, whose button chooses the level and opens the info, and its level button.
    /// </summary>
    private static void SelectLevelScene(ItemSelectLevelController[] items, selectLevel[] buttons)
    {
        GameObject root = Obj("Select", true);
        Add<GameController>(root);
        Add<SceneMgr>(root);
        Add<UIController>(root, "fader", Obj("Fader"));
        Add<SaveData>(root);
        Add<DataGlobal>(root);
        Add<WorldProgress>(root);
        Add<LevelDataConfig>(root);
        // Three saved level entries serve four select items.
        Add<LevelDataManager>(root, "levelsData", new List<LevelProgressInfo> { new LevelProgressInfo(), new LevelProgressInfo(), new LevelProgressInfo() });
        GameObject info = Obj("Info");
        Add<LevelInfo>(info, "livesManager", info.AddComponent<LivesManager>(), "levelText", Obj("Title", true).AddComponent<Text>(), "costText", Obj("Cost", true).AddComponent<Text>());
        for (int i = 0; i < 4; i++)
        {
            GameObject item = Obj("Item" + i, true);
            items[i] = Add<ItemSelectLevelController>(item, "lockObject", Obj("Lock" + i, true), "level", i + 1);
            // Choosing comes before showing the info, so the info opens for the chosen level.
            item.AddComponent<Button>().onClick.AddListener(items[i].Choose);
            item.GetComponent<Button>().onClick.AddListener(() => info.SetActive(true));
            buttons[i] = Add<selectLevel>(Obj("Button" + i, true), "level", i + 1);
            Fields.Fill(buttons[i]);
        }
        GameObject pages = Obj("Pages", true);
        pages.AddComponent<ScrollRect>().content = pages.AddComponent<RectTransform>();
        Add<SelectLevelPanel>(Obj("Panel", true), "itemSelectLevel", items, "simple", pages.AddComponent<SimpleScrollSnap>(),
            "levelProgressText", Obj("Progress", true).AddComponent<TextMeshProUGUI>());
    }

    [Fact]
    public void WonLevelsOpenInTheLevelSelectWithTheirStarsAndTheInfoPlaysTheChosenLevel()
    {
        var items = new ItemSelectLevelController[4];
        var buttons = new selectLevel[4];
        Action level = BuildLevel(RescueLevel);
        // The same builder serves these scenes. Each load gets its index from its own name.
        Engine.AddScene("level02", level);
        Engine.AddScene("level03", level);
        Engine.AddScene(SceneName.SELECT_LEVEL, () => SelectLevelScene(items, buttons));

        for (int won = 1; won <= 3; won++)
        {
            // Round n collects coins n through 3, so levels one to three get 3, 2 and 1 coins and
            // the same number of stars.
            for (int i = won; i <= 3; i++)
            {
                Engine.Touch(O["Coin" + (i - 1)].GetComponent<Collider2D>(), Player);
            }
            Engine.Touch(Body("Ice", "IceKey"), O["Cage"].GetComponent<Collider2D>());
            Engine.Touch(Body("Fire", "FireKey"), O["Cage"].GetComponent<Collider2D>());
            Engine.Run(0.2f);
            // Win keys are zero-based, so round n saves "_win" + (n - 1).
            Assert.Equal(1, PlayerPrefs.GetInt("_win" + (won - 1)));

            SceneManager.LoadScene(SceneName.SELECT_LEVEL);
            Engine.Run(0.05f);
            if (won < 3)
            {
                Assert.True(Fields.Get<GameObject>(buttons[won + 1], "lockObj").activeSelf);
                items[won].GetComponent<Button>().onClick.Invoke();
                Assert.Equal("Level " + (won + 1), O["Title"].GetComponent<Text>().text);
                // Playing from the info loads the next level, which rebuilds the registry, so the
                // next round's lookups find that level's objects.
                O["Info"].GetComponent<LevelInfo>().OnPressPlayButton();
                Engine.Run(1f);
                Assert.Equal("level0" + (won + 1), SceneManager.GetActiveScene().name);
            }
        }

        for (int i = 0; i < 4; i++)
        {
            // Only the fourth item stays locked, since three levels are won.
            Assert.Equal(i == 3, O["Lock" + i].activeSelf);
            Assert.False(Fields.Get<GameObject>(buttons[i], "lockObj").activeSelf);
            Assert.Equal(Math.Max(3 - i, 0), Array.FindAll(new[] { "star1", "star2", "star3" }, s => Fields.Get<GameObject>(buttons[i], s).activeSelf).Length);
        }
        Assert.Equal("Your Progress: 5%", O["Progress"].GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(3, WorldProgress.instance.level);
    }
}
