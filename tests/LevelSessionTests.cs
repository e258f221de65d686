using System;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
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

    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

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

    private static Collider2D Player => O["Player"].GetComponent<Collider2D>();

    private static int Coins => PlayerPrefs.GetInt("Coin");

    /// <summary>
    /// Loads "Level1", a level as its scene holds it: the central controllers, the player,
    /// CheckPoint1, the HUD and the content the test adds; "Level2" and the main menu follow it.
    /// </summary>
    private static void BuildLevel(Action content = null, int levelIndex = 3)
    {
        Engine.Reset();
        O.Clear();
        DatabaseManager.worldConfig.worlds = new List<DatabaseManager.WorldData>
        {
            new DatabaseManager.WorldData { NameText = "Forest", Levels = new List<int> { 1, 2, 3 } }
        };
        DataManager.Context.CurrentLevelPlayer = 2;
        GamePlayCanvasController.useMagnet = 0;
        StorageManager.playerReviveThisLevel = 0;
        ResourceController.Coin.SetCoinCollect(0);
        Engine.AddScene("Level1", () =>
        {
            GameObject root = Obj("Level");
            Add<GameController>(root);
            Add<SceneManage>(root, "levelIndex", levelIndex, "particlesWin", new[] { Obj("Win0") }, "particlesWinCircle", Obj("Circle"));
            Add<SoundManager>(root, "sfxSource", Obj("Sfx", true).AddComponent<AudioSource>(), "musicSource", Obj("Music", true).AddComponent<AudioSource>(),
                "clips", new[] { new AudioClip { name = "audio_coin_get" }, new AudioClip { name = "audio_button_sound_8" } });
            Add<ParticlesController>(root, "starFlashOne", Obj("Flash1", true).AddComponent<ParticleSystem>(), "starFlashTres", Obj("Flash3", true).AddComponent<ParticleSystem>());
            Add<UIController>(root, "winPanel", Obj("WinPanel"), "spawnEggPanel", Obj("EggPanel"), "fader", Obj("Fader"));
            Add<UiController>(root, "gemsPanel", Obj("GemsPanel", true), "boostItemObject", Obj("Boost"));
            Add<ManagerAds>(root, "apiInfor", new ApiInfor { IsUseReward = true, IsUseInterstitial = true, RewardId = "rewarded", InterstitialId = "interstitial" });
            Add<GameManager>(root, "waterAudioSource", Obj("Water", true).AddComponent<AudioSource>(), "gameBG", Obj("BG", true).AddComponent<SpriteRenderer>(),
                "gameBGSprite", new[] { new Sprite(), new Sprite() });
            Add<LevelManager>(root);
            Add<DeadPopup>(Obj("DeadPopup"));
            Obj("ProCamera", true).AddComponent<ProCamera2D>();

            GameObject checkPoint = Obj("CheckPoint1");
            checkPoint.transform.position = new Vector3(1f, 0f, 0f);
            checkPoint.AddComponent<BoxCollider2D>().isTrigger = true;
            Add<CheckPoint>(checkPoint, "displayTextAnimator", checkPoint.AddComponent<Animator>());

            GameObject player = Body("Player", "Player", false, false).gameObject;
            Add<PlayerController>(player, "cameraTarget", player.transform);

            GameObject hud = Obj("HUD");
            Add<GamePlayCanvasController>(hud, "textlv", hud.AddComponent<Text>(), "gamePanel", hud.AddComponent<RectTransform>(),
                "revivePanelObject", Obj("RevivePanel"), "pausePanelObject", Obj("PausePanel"), "levelInfoObj", Obj("LevelInfo"),
                "keyFireRect", Obj("KeyFire").AddComponent<RectTransform>(), "keyFakeBlack", Obj("KeyBlack", true).AddComponent<RectTransform>(),
                "heartRect", Obj("HeartSlot", true).AddComponent<RectTransform>(), "magnetRect", Obj("MagnetSlot", true).AddComponent<RectTransform>(),
                "musicCheck", Obj("MusicCheck"), "soundFXCheck", Obj("SoundCheck"), "vibrateCheck", Obj("VibrateCheck"),
                "timeMagnet", Obj("MagnetTime").AddComponent<TextMeshProUGUI>(), "starCollectionGroundImage", hud.AddComponent<Image>());
            content?.Invoke();

            foreach (GameObject go in new[] { root, checkPoint, player, hud, O["DeadPopup"] })
            {
                go.SetActive(true);
            }
            O["DeadPopup"].SetActive(false);
        });
        Engine.AddScene("Level2", () => { });
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        SceneManager.LoadScene("Level1");
        Engine.Step();
        Engine.Step();
    }

    private static CoinItem PlaceCoin(string name, float x)
    {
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
            PlaceCoin("Coin2", 9f).gameObject.SetActive(true);
            coin.gameObject.SetActive(true);
        });

        Engine.Touch(coin.GetComponent<Collider2D>(), Player);
        Engine.Run(0.1f);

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

        block.Broke();
        Engine.Run(0.15f);
        Assert.True(coin.gameObject.activeSelf);
        Assert.Same(broke, block.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(0.4f);
        Assert.True(O["BlockCoinText"].activeSelf);
        Engine.Run(0.5f);
        Assert.False(coin.gameObject.activeSelf);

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
        ZalnorioConstants.GAME_STATE = ZalnorioConstants.GameState.InGame;

        Engine.Touch(heart, Player);
        Assert.Equal(ZalnorioConstants.BOOST_HEART, UiController.instance.boostItem);
        Assert.True(O["Boost"].activeSelf);
        Assert.False(heart.gameObject.activeSelf);
        Engine.Run(15.1f);
        Assert.False(O["Boost"].activeSelf);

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
        BuildLevel(() =>
        {
            Fields.Set(O["Player"].GetComponent<PlayerController>(), "skills", new List<PlayerController.Skill>
            {
                new PlayerController.Skill { name = "Fire" }, new PlayerController.Skill { name = "Ice" }
            });
            Fields.Set(O["Player"].GetComponent<PlayerController>(), "skins", new List<PlayerController.Skin>
            {
                new PlayerController.Skin { name = "Boy", unlocked = true, using1 = true }, new PlayerController.Skin { name = "Ninja" }
            });
            foreach (var (name, index) in new[] { ("Skill", 1), ("Goblin", 3), ("Skin", 1) })
            {
                Collider2D item = Body(name, "Untagged", true, false);
                SkeletonAnimation skeleton = item.gameObject.AddComponent<SkeletonAnimation>();
                if (name == "Skin")
                {
                    skin = item;
                    Add<SkinInGame>(item.gameObject, "itemSkeleton", skeleton, "skinIndex", index, "playerAvatar", item.gameObject.AddComponent<SpriteRenderer>());
                }
                else
                {
                    Add<SkillInGame>(item.gameObject, "itemSkeleton", skeleton, "skillIndex", index, "playerAvatar", item.gameObject.AddComponent<SpriteRenderer>());
                }
                item.gameObject.SetActive(true);
            }
            skill = O["Skill"].GetComponent<Collider2D>();
            goblin = O["Goblin"].GetComponent<Collider2D>();
        });
        Collider2D spider = Body("Spider", "Spider", false);
        string Anim(Collider2D item) => item.GetComponent<SkeletonAnimation>().AnimationName;

        Engine.Touch(skill, spider);
        Assert.True(PlayerController.instance.dictSkill["Ice"].acquired);
        Assert.Equal(1, PlayerPrefs.GetInt("Skill_Ice"));
        Assert.Equal("1", Anim(skill));

        Engine.Touch(goblin, spider);
        Assert.Equal(1, PlayerPrefs.GetInt("Goblin_0"));
        Engine.Run(1.6f);
        Assert.Equal("3", Anim(goblin));
        Engine.Touch(goblin, spider);
        Assert.Equal("Idle", Anim(goblin));

        Engine.Touch(skin, spider);
        Assert.Equal("Ninja", PlayerController.instance.currentSkin);
        Assert.Equal(1, PlayerPrefs.GetInt("Skin_Ninja"));
        Engine.Touch(skin, spider);
        Assert.Equal("Idle", Anim(skin));
    }
}
