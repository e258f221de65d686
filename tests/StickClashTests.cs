/*
 * Drives the stick-clash game through its UI buttons and checks the manager, HUD texts, saved
 * preferences and coin store. Build resets the engine and seeds the saved level, character level
 * and coins. It then creates every service, the manager, the enemies and the UI while their
 * objects are inactive, so fields are in place before each component is activated, and ends with
 * one 0.02 step. FightStep presses the fight button and runs two seconds, the span each test
 * allows for one clash to resolve. A level is played as three such clashes, the third against the
 * boss.
 */
using System;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StickClashTests
{
    private GameStickClashManager manager;
    private StickClashUIManager ui;
    private StickClashResultPanel panel;

    // The stick-clash scene: services, camera, the two fighters and the boss, the game manager,
    // the UI with its result panel; saved level, character level and coins as given.
    private void Build(int level, int characterLevel, int coin = 0)
    {
        Engine.Reset();
        // Written before the manager object is activated, so the level and character level are
        // already saved when it starts.
        PlayerPrefs.SetInt(Constants.KEY_LEVEL, level);
        PlayerPrefs.SetInt(ConstDefine.KEY_CHARACTER_LEVEL, characterLevel);
        // Coins are added to the store rather than set; tests that pass no coin add zero.
        DataStickClashController.Instance().GainCoin(coin);
        // The orthographic size of 5 is what the fighter placement check in the first test is
        // measured against.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        cam.orthographicSize = 5f;
        // Each service gets its own object named after its type; AddComponent(Type) is used
        // because the list holds types.
        foreach (Type t in new[] { typeof(ApiController), typeof(ConfigController), typeof(SoundManager), typeof(FirebaseDataManager), typeof(StickClashTriggerController), typeof(PopupController) })
        {
            new GameObject(t.Name).AddComponent(t);
        }
        // The ads object stays inactive until its api info is set, with reward and interstitial
        // both switched on, which the ad-button tests rely on.
        GameObject ads = Inactive("Ads");
        Fields.Set(ads.AddComponent<ManagerAds>(), "apiInfor", new ApiInfor { IsUseReward = true, IsUseInterstitial = true, RewardId = "rewarded", InterstitialId = "interstitial" });
        ads.SetActive(true);

        GameObject go = Inactive("Manager");
        manager = go.AddComponent<GameStickClashManager>();
        Fields.Fill(manager);
        // Each enemy comes fully built from Enemy, with its skeleton, animations and stats, before
        // it is assigned.
        manager.characterBoyController = new GameObject("Character").AddComponent<CharacterStickClashBoyController>();
        manager.enemyController = Enemy<CreepStickClashController>("StickMan");
        manager.bossController = Enemy<BossStickClashController>("Boss");
        // Two idle and two attack names, one per character skin; the experience test expects the
        // second idle name after the level-up to skin 1.
        manager.characterData = new CharacterData { nameAnimIdle = new[] { "idle_0", "idle_1" }, nameAnimActive = new[] { "attack_0", "attack_1" } };
        // Two assets per list; the HUD test sets the creep skin to 2 and still expects the list's
        // second asset.
        manager.characterList = Assets(2);
        manager.creepSkinList = Assets(2);
        manager.bossSkinList = Assets(2);
        // Half-second attack times, well inside the two seconds FightStep runs.
        manager.timePlayAttackEnemy = 0.5f;
        manager.timePlayAttackBoss = 0.5f;
        // Activated only after every field above is filled.
        go.SetActive(true);

        GameObject uiObject = Inactive("UI");
        ui = uiObject.AddComponent<StickClashUIManager>();
        // The result panel is created inactive under the UI object; the tests expect it to show
        // only once a step is lost or a level is won.
        GameObject result = Inactive("Result");
        result.transform.SetParent(uiObject.transform);
        panel = result.AddComponent<StickClashResultPanel>();
        Fields.Fill(panel);
        Fields.Set(panel, "swordSprites", new[] { new Sprite() });
        var character = new GameObject().AddComponent<CharacterStickClashAnimationController>();
        Fields.Fill(character);
        // Gives the panel's character 27 named win animations to play from.
        Fields.Set(character, "animationNames", Enumerable.Range(0, 27).Select(i => "win_" + i).ToArray());
        Fields.Set(panel, "characterStickClashAnimationController", character);
        Fields.Set(ui, "resultPanel", result);
        Fields.Fill(ui);
        // Four tutorial notes, each on its own inactive object; the HUD test expects only the
        // second to show at level 1.
        Fields.Set(ui, "note", Enumerable.Range(0, 4).Select(i => Inactive("note").AddComponent<RectTransform>()).ToArray());
        // Sets the full width against which the fill widths in the HUD test are measured.
        Fields.Get<RectTransform>(ui, "playerHealthBarFillRect").sizeDelta = new Vector2(300f, 20f);
        uiObject.SetActive(true);
        // One short step after activation lets start-up code run before any test reads the HUD.
        Engine.Step(0.02f);
    }

    /// <summary>
    /// Creating objects inactive lets components be added and configured before any of them wakes.
    /// </summary>
    private static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Empty skeleton data assets; the tests check only their identity, with Assert.Same and
    /// Assert.Contains.
    /// </summary>
    private static SkeletonDataAsset[] Assets(int count) => Enumerable.Range(0, count).Select(i => ScriptableObject.CreateInstance<SkeletonDataAsset>()).ToArray();

    /// <summary>
    /// Builds an inactive enemy whose animation controller's skeleton data holds the four idle and
    /// attack animations and one skin. It then adds the enemy component T with its stats, animation
    /// controller and shadow object set before activation.
    /// </summary>
    private static T Enemy<T>(string nameChar) where T : EnemyStickClashController
    {
        GameObject go = Inactive(nameChar);
        var animation = go.AddComponent<EnemyStickClashAnimationController>();
        animation.nameChar = nameChar;
        animation.playerSkeleton = go.AddComponent<SkeletonAnimation>();
        animation.playerSkeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        Spine.SkeletonData data = animation.playerSkeleton.skeletonDataAsset.GetSkeletonData(false);
        foreach (string name in new[] { SpineAnimationName.ANIMATION_IDLERIGHT, SpineAnimationName.ANIMATION_ATTACK30RIGHT, SpineAnimationName.ANIMATION_IDLERIGHTBOSS, SpineAnimationName.ANIMATION_ATTACK30RIGHTBOSS })
        {
            data.Animations.Add(new Spine.Animation(name, 0.4f));
        }
        // The first test expects the creep to show this skin name.
        data.Skins.Add(new Spine.Skin("StickMan1/0"));
        T enemy = go.AddComponent<T>();
        Fields.Set(enemy, "enemyStat", new EnemyStickClashStats());
        Fields.Set(enemy, "enemyAnimationController", animation);
        Fields.Set(enemy, "shadowFakeObj", new GameObject("shadow"));
        go.SetActive(true);
        return enemy;
    }

    /// <summary>
    /// Reads the text of a TMP_Text field on the owner; Click below invokes a button's onClick
    /// directly, as a press would.
    /// </summary>
    private string Text(object owner, string field) => Fields.Get<TMP_Text>(owner, field).text;

    private void Click(object owner, string field) => Fields.Get<Button>(owner, field).onClick.Invoke();

    /// <summary>
    /// One clash: press fight, then run two seconds for it to resolve and for the HUD or result
    /// panel to update.
    /// </summary>
    private void FightStep()
    {
        Click(ui, "fightButton");
        Engine.Run(2f);
    }

    [Fact]
    public void LevelStartsWithFightersPlacedAndInfoShown()
    {
        // Character level 3 shows DAMAGE 30. That is ten per level, matching strength 20 at level
        // 2 and DAMAGE 40 at level 4 in the upgrade test.
        Build(level: 2, characterLevel: 3);

        // Camera 10 units high at 1080x1920: 5.625 wide, fighters a quarter of it from the centre.
        Assert.Equal(-1.40625f, manager.characterBoyController.transform.position.x, 4);
        Assert.Equal(1.40625f, manager.enemyController.transform.position.x, 4);
        // The boss stays hidden until the third clash of the level.
        Assert.False(manager.bossController.gameObject.activeSelf);
        SkeletonAnimation creep = manager.enemyController.GetComponent<SkeletonAnimation>();
        Assert.Equal("StickMan1/0", creep.Skeleton.Skin.Name);
        Assert.Equal(SpineAnimationName.ANIMATION_IDLERIGHT, creep.AnimationState.GetCurrent(0).Animation.Name);
        Assert.Equal("LEVEL 2", Text(ui, "levelGameText"));
        // The step text reads the current step over the three steps of a level.
        Assert.Equal("LV.1/3", Text(ui, "stepGameText"));
        Assert.Equal("LEVEL 3", Text(ui, "characterLevelText"));
        Assert.Equal("DAMAGE 30", Text(ui, "characterStrengthText"));
        Assert.Equal("LV.4", Text(ui, "enemyStrengthText"));
        Assert.Equal("ENEMY 40", Text(ui, "enemyLevelText"));
        Assert.True(Fields.Get<GameObject>(ui, "upgradePanel").activeSelf);
    }

    [Fact]
    public void WonStepsGoToTheBossAndCompleteTheLevelWithItsCoins()
    {
        // Character level 10 is strong enough to win every clash of level 1.
        Build(level: 1, characterLevel: 10);

        Click(ui, "fightButton");
        // A single 0.02 step after the press is enough for the creep to switch to its attack
        // animation.
        Engine.Step(0.02f);
        Assert.Equal(SpineAnimationName.ANIMATION_ATTACK30RIGHT, manager.enemyController.GetComponent<SkeletonAnimation>().AnimationState.GetCurrent(0).Animation.Name);
        Engine.Run(2f);
        // Winning the first clash advances to step 2 of 3.
        Assert.Equal(2, manager.currentGameStepOfLevel);
        Assert.Equal("LV.2/3", Text(ui, "stepGameText"));
        FightStep();
        // After the second win the level switches to boss mode, showing the boss and hiding the
        // creep.
        Assert.Equal(LevelMode.BOSS, manager.levelMode);
        Assert.True(manager.bossController.gameObject.activeSelf);
        Assert.False(manager.enemyController.gameObject.activeSelf);
        FightStep();

        // Beating the boss completes level 1: 100 coins are added to the zero start, level 2 is
        // saved and the win popup shows +100.
        Assert.Equal(100, DataStickClashController.Instance().Coin);
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.KEY_LEVEL));
        Assert.True(Fields.Get<GameObject>(panel, "winPopup").activeSelf);
        Assert.Equal("LEVEL COMPLETE", Text(panel, "resultTitleText"));
        Assert.Equal("+100", Text(panel, "currentCoinEarnStepValueText"));
    }

    [Fact]
    public void AnEqualEnemyWinsTheStepAndReplayStartsTheLevelAgain()
    {
        // With equal character and enemy levels, the test expects the player to lose this clash.
        Build(level: 1, characterLevel: 1);

        FightStep();

        Assert.True(manager.isLose);
        Assert.True(Fields.Get<GameObject>(ui, "resultPanel").activeSelf);
        Assert.True(Fields.Get<GameObject>(panel, "losePopup").activeSelf);
        Assert.Equal("LEVEL FAILED", Text(panel, "resultTitleText"));
        // The no-thanks button is expected only after two more seconds on the lose popup.
        Engine.Run(2f);
        Assert.True(Fields.Get<Button>(panel, "noThanksButton").gameObject.activeSelf);

        // Replay restarts level 1: the result panel closes, the lose flag clears and no coins are
        // given.
        Click(panel, "replayButton");
        Engine.Step(0.02f);
        Assert.False(Fields.Get<GameObject>(ui, "resultPanel").activeSelf);
        Assert.Equal(1, manager.currentGameLevel);
        Assert.False(manager.isLose);
        Assert.Equal(0, DataStickClashController.Instance().Coin);
    }

    [Fact]
    public void UpgradeByCoinsIsRefusedWithoutThemAndByAdRaisesTwoLevels()
    {
        // 40 coins are refused for the first upgrade, and adding 10 makes it succeed and spend all
        // 50, so the upgrade from level 1 costs 50.
        Build(level: 1, characterLevel: 1, coin: 40);

        Click(ui, "upgradeButton");
        Assert.Equal(1, manager.characterLevel);
        Assert.True(Fields.Get<GameObject>(ui, "coinRequestPanel").activeSelf);
        // On refusal the coin request panel shows and the upgrade button takes the grey sprite.
        Assert.Same(ui.grayButtonSprite, Fields.Get<Button>(ui, "upgradeButton").GetComponent<Image>().sprite);

        DataStickClashController.Instance().GainCoin(10);
        Click(ui, "upgradeButton");
        Assert.Equal(2, manager.characterLevel);
        Assert.Equal(20, manager.characterStrength);
        Assert.Equal(0, DataStickClashController.Instance().Coin);
        // After a paid upgrade the upgrade panel hides.
        Assert.False(Fields.Get<GameObject>(ui, "upgradePanel").activeSelf);

        // The ad upgrade raises two levels, from 2 to 4, saves the new level and shows DAMAGE 40.
        Click(ui, "upgradeWithAdsButton");
        Assert.Equal(4, manager.characterLevel);
        Assert.Equal(4, PlayerPrefs.GetInt(ConstDefine.KEY_CHARACTER_LEVEL));
        Assert.Equal("DAMAGE 40", Text(ui, "characterStrengthText"));
    }

    [Fact]
    public void WonStepsGiveExperienceUntilALevelUpChangesTheSkin()
    {
        Build(level: 1, characterLevel: 3);

        FightStep();
        // This first win's experience is still below what level 3 needs, so no level-up yet.
        Assert.Equal(100, manager.characterCurrentExp);
        FightStep();

        // 100 + 200 experience fills level 3's 300: level 4, and the next character skin.
        Assert.Equal(4, manager.characterLevel);
        Assert.Equal(0, manager.characterCurrentExp);
        Assert.Equal(1, manager.characterSkinData.currentSkin);
        Assert.Same(manager.characterList[1], manager.characterSke.skeletonDataAsset);
        Assert.Equal("idle_1", AnimationDefine.ANIMATION_CHAR_IDLE);
    }

    [Fact]
    public void ChestLevelShowsTheChestAndX2CoinsByAdGoesOn()
    {
        // Level 5 with a far stronger character: three wins finish it, and the extra second lets
        // the chest panel open.
        Build(level: 5, characterLevel: 100);
        FightStep();
        FightStep();
        FightStep();
        Engine.Run(1f);

        Assert.True(Fields.Get<GameObject>(ui, "openChestPanel").activeSelf);
        // Level 5 pays 500 coins; the x2 button doubles that to 1000 and moves on to level 6.
        Assert.Equal(500, DataStickClashController.Instance().Coin);

        Click(panel, "x2CoinRewardButton");
        Engine.Step(0.02f);
        Assert.Equal(1000, DataStickClashController.Instance().Coin);
        Assert.False(Fields.Get<GameObject>(ui, "resultPanel").activeSelf);
        Assert.Equal(6, manager.currentGameLevel);
    }

    [Fact]
    public void NoThanksGoesToTheNextLevelAndSwordAdRewardCountsUnlockedSwords()
    {
        Build(level: 1, characterLevel: 100);
        // Three sword entries with unlock types 1, 1 and 0; swords 0 and 2 are then saved as
        // unlocked.
        FirebaseDataManager.Instance.swordPrefabs.AddRange(new[] { 1, 1, 0 }.Select(u => new FirebaseDataManager.SwordPrefab { unlockType = u }));
        PlayerPrefs.SetInt("StickClashUnlockSwordSkin0", 1);
        PlayerPrefs.SetInt("StickClashUnlockSwordSkin2", 1);
        FightStep();
        FightStep();
        FightStep();

        // Two unlocked swords of level 1's 100 coins give 20.
        Assert.Equal("20", Text(panel, "coinAdsRewardValueText"));
        // The ad reward adds the shown 20 to level 1's 100 coins.
        Click(panel, "getAdsRewardButton");
        Assert.Equal(120, DataStickClashController.Instance().Coin);

        // Right after the ad the no-thanks button is hidden, so it is pressed only after waiting
        // two seconds.
        Assert.False(Fields.Get<Button>(panel, "noThanksButton").gameObject.activeSelf);
        Engine.Run(2f);
        Click(panel, "noThanksButton");
        Engine.Step(0.02f);
        // No thanks moves on to level 2 at step 1 and closes the result panel.
        Assert.Equal(2, manager.currentGameLevel);
        Assert.Equal(1, manager.currentGameStepOfLevel);
        Assert.Equal("LEVEL 2", Text(ui, "levelGameText"));
        Assert.False(Fields.Get<GameObject>(ui, "resultPanel").activeSelf);
    }

    [Fact]
    public void TheEnemyFadesOutAndItsRandomAttackSwitchedOffDoesNotPlay()
    {
        Build(level: 1, characterLevel: 3);
        // Seeds Unity's random generator so that any random choice during the test repeats from
        // run to run.
        UnityEngine.Random.InitState(1);
        var enemy = manager.enemyController.GetComponent<EnemyStickClashAnimationController>();
        manager.enemyController.SetAlphaValue(1f);
        // With random attack switched off, the idle animation is expected on every one of the 200
        // steps.
        enemy.SetRandomAttackAnimation(false);
        Engine.Run(0.2f);
        Assert.Equal(1f, enemy.playerSkeleton.Skeleton.A);
        // SetFade(false) is expected to take the skeleton's alpha from 1 down to 0 within the 200
        // steps.
        enemy.SetFade(false);
        for (int i = 0; i < 200; i++)
        {
            Engine.Step();
            Assert.Equal(SpineAnimationName.ANIMATION_IDLERIGHT, enemy.playerSkeleton.AnimationState.GetCurrent(0).Animation.Name);
        }
        Assert.Equal(0f, enemy.playerSkeleton.Skeleton.A);
    }

    [Fact]
    public void HudFillsTheBarsShowsTheTutorialAndSwapsEnemySkins()
    {
        Build(level: 1, characterLevel: 3);

        // Strength 30 against 10: the player's three quarters of a 300 wide bar, the enemy the rest.
        Assert.Equal(225f, Fields.Get<RectTransform>(ui, "playerHealthBarFillRect").sizeDelta.x, 3);
        Assert.Equal(75f, Fields.Get<RectTransform>(ui, "enemyHealthBarFillRect").sizeDelta.x, 3);
        var note = Fields.Get<RectTransform[]>(ui, "note");
        // At level 1, step 1, the second tutorial note shows and the first does not.
        Assert.True(note[1].gameObject.activeSelf);
        Assert.False(note[0].gameObject.activeSelf);

        // A creep skin index of 2 before the first win is expected to give the second creep asset
        // and the Zombie-2 idle name.
        manager.creepSkinData.currentSkin = 2;
        FightStep();
        Assert.Same(manager.creepSkinList[1], manager.enemySke.skeletonDataAsset);
        Assert.Equal("Zombie-2/idle", AnimationDefine.ANIMATION_CREEP_IDLE);
        FightStep();
        // After the second win the HUD boss skeleton shows, using one of the boss skin assets.
        Assert.True(Fields.Get<SkeletonGraphic>(ui, "bossSke").gameObject.activeSelf);
        Assert.Contains(Fields.Get<SkeletonGraphic>(ui, "bossSke").skeletonDataAsset, manager.bossSkinList);

        // The main menu is registered only here, just before the home button is pressed.
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        Click(ui, "homeButton");
        Engine.Step(0.02f);
        Assert.Equal(SceneName.MAIN_MENU, SceneManager.GetActiveScene().name);
    }
}
