/*
 * Drives each boss type, Boss_01 to Boss_05, through a scripted fight in a built scene and checks
 * its animations, positions, health, stun and death. World builds the shared level and UI and
 * keeps the player, boss dialogs, in-game buttons and win panel in fields the tests read. Boss<T>
 * then builds one boss, fills its private fields by reflection and activates it. Every test calls
 * World before Boss<T>, touches the player's collider to the boss's, and advances time with
 * Engine.Step and Engine.Run while Watch, Hit and Sword act on the boss and read back what it did.
 */
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using UnityEngine;
using Xunit;
using static BossScene;

public class BossesTests
{
    /// <summary>
    /// The level's player, set by World; tests move it and touch its collider to the boss's to
    /// begin each fight.
    /// </summary>
    private GameObject player;
    /// <summary>
    /// Ten inactive panels named Dialog1 to Dialog10; the tests find boss 2's dialog at index 1 and
    /// boss 4's at index 3, one below the boss number.
    /// </summary>
    private GameObject[] dialogs;
    /// <summary>
    /// The in-game button bar, which the kill in the first test turns off.
    /// </summary>
    private GameObject buttons;
    /// <summary>
    /// The win panel handed to UIController; the kill in the first test shows it.
    /// </summary>
    private GameObject win;

    // The level around a boss, with the banner showing and the world's UI: its win panel, the boss
    // dialogs and the in-game buttons.
    private void World()
    {
        player = BossScene.World();
        ManagerAds.Instance.ShowBanner(AdType.Bottom);
        win = Inactive("WinPanel");
        var uiController = Inactive("UIController").AddComponent<UIController>();
        // The win panel is set while the controller's object is still inactive, so the field is in
        // place before Unity runs the component's Awake and OnEnable on activation.
        Fields.Set(uiController, "winPanel", win);
        uiController.gameObject.SetActive(true);
        new GameObject("GameManager").AddComponent<GameManager>();
        var ui = new GameObject("UI");
        // Kept inactive while UIPlayController is added and its dialog and button fields are set,
        // then activated at the end, for the same reason.
        ui.SetActive(false);
        dialogs = Enumerable.Range(1, 10).Select(i => Inactive("Dialog" + i)).ToArray();
        buttons = new GameObject("Buttons");
        Fields.Set(ui.AddComponent<UIPlayController>(), "dialogBoss", dialogs);
        Fields.Set(ui.GetComponent<UIPlayController>(), "buttonsCommonInGame", buttons);
        ui.SetActive(true);
    }

    // A boss of 1-5 as its scene holds it: with its stun marker and time (unless given), the camera
    // shake where it shakes one, and its name.
    private static T Boss<T>(string[] anims, params (string field, object value)[] fields) where T : BossBase
    {
        T boss = BossScene.Boss<T>(anims, fields);
        Fields.Set(boss, "stunObj", Inactive("Stun"));
        Fields.Set(boss, "timeCountDownStun", 2f);
        // Only boss types that have a non-public instance field named shake get a
        // ProCamera2DShake, placed on a new Camera object.
        if (typeof(T).GetField("shake", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
        {
            Fields.Set(boss, "shake", new GameObject("Camera").AddComponent<ProCamera2DShake>());
        }
        // The given fields are applied again after the defaults above, so a test can override
        // them; Boss2's test sets timeCountDownStun to 5 instead of 2.
        foreach (var (field, value) in fields)
        {
            Fields.Set(boss, field, value);
        }
        // The enemy name counts from B1 by the type name's character at index 6: Boss_04 gives
        // "4", so B1 + 4 - 1 is three members after B1.
        boss.enemyName = EnemyName.B1 + int.Parse(typeof(T).Name.Substring(6)) - 1;
        // Activation comes only after every field is in place.
        boss.gameObject.SetActive(true);
        return boss;
    }

    [Fact]
    public void IntroShowsTheDialogOnceAndHidesTheBannerAndHitsDefeatTheBoss()
    {
        World();
        Boss_02 boss = Boss<Boss_02>(new[] { "Walk", "Scream", "Die" }, ("transStart", At(0f)), ("transEnd", At(5f)));
        // One step lets the boss's startup run: boss mode is on and the bottom banner is down to
        // zero height.
        Engine.Step();
        Assert.True(WorldGameController.Instance.isBossMode);
        Assert.Equal(0f, ManagerAds.Instance.bannerHeight);

        // The touch starts the intro; 1.1 seconds later boss 2's dialog, at index 1, is open.
        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        Engine.Run(1.1f);
        Assert.True(dialogs[1].activeSelf);
        // Later animations do not open the closed dialog again.
        dialogs[1].SetActive(false);
        Engine.Run(3f);
        Assert.False(dialogs[1].activeSelf);

        // One hit leaves the bar 280 wide, which is 400 × 70/100: the width Boss_04's test reads
        // at full health, with one hit taking 30 of 100.
        Hit(boss);
        Assert.Equal(280f, ((RectTransform)Fields.Get<object>(boss, "heathValue")).sizeDelta.x, 3);
        Hit(boss);
        Hit(boss);
        Assert.True(GameController.Instance.isPlaying);
        // The fourth hit takes health past zero; the bar stops at 0 width, play stops, the buttons
        // hide, the banner returns and the win state and panel follow.
        Hit(boss);
        Assert.Equal(0f, ((RectTransform)Fields.Get<object>(boss, "heathValue")).sizeDelta.x);
        Assert.True(((GameObject)Fields.Get<object>(boss, "objCoinKillBoss")).activeSelf);
        Assert.False(GameController.Instance.isPlaying);
        Assert.False(buttons.activeSelf);
        Assert.True(ManagerAds.Instance.bannerHeight > 0f);
        Assert.True(win.activeSelf);
        Assert.Equal(GameState.Win, GameManager.instance.gameState);
        // Killing boss 2 also completes its first-kill achievement.
        Assert.Equal(1, new AchievementInfo { typeAchievement = TypeAchievement.FirstKillTheBossB2 }.GetAchievementComplete());
    }

    [Fact]
    public void Boss1JumpsShootsSpikesFromTheCrackAndIsStunned()
    {
        World();
        Physics2D.gravity = new Vector2(0f, -10f);
        player.transform.position = new Vector3(3f, 0f, 0f);
        GameObject arrows = Inactive("Arrows");
        var arrow = new GameObject("Arrow");
        arrow.transform.SetParent(arrows.transform);
        arrow.transform.eulerAngles = new Vector3(0f, 0f, 90f);
        // A single arrow, turned 90 degrees, inside the inactive Arrows group; gravityScale 0
        // keeps gravity from pulling on it.
        arrow.AddComponent<BoxCollider2D>().isTrigger = true;
        var arrowBody = arrow.AddComponent<Rigidbody2D>();
        arrowBody.gravityScale = 0f;
        Fields.Set(arrow.AddComponent<BossArrow>(), "rb2", arrowBody);
        Fields.Set(arrow.GetComponent<BossArrow>(), "shootForce", 5f);
        // posYSpawnCrack is the height the arrow group is placed at when the crack opens, and minX
        // and maxX bound the jump.
        Boss_01 boss = Boss<Boss_01>(new[] { "Attack1:hit", "Scream", "Stun", "StunHit", "JumpDown", "JumpUp" },
            ("arrows", arrows), ("jumpForce", new Vector2(2f, 8f)), ("minX", -5f), ("maxX", 5f), ("posYSpawnCrack", -1f));
        boss.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        // By 2.5 s the boss is above y 1; 1.5 s later it has landed at y 0 past x 2, toward the
        // player at x 3.
        Engine.Run(2.5f);
        Assert.True(boss.transform.position.y > 1f);
        Engine.Run(1.5f);
        Assert.Equal(0f, boss.transform.position.y);
        Assert.True(boss.transform.position.x > 2f);

        Engine.Run(1.3f);
        Assert.True(arrows.activeSelf);
        // The group is placed under the player's x, 3, at posYSpawnCrack, -1, and the arrow has
        // already risen above it.
        Assert.Equal(new Vector3(3f, -1f, 0f), arrows.transform.position);
        Assert.True(arrow.transform.position.y > -1f);
        Engine.Touch(arrow.GetComponent<Collider2D>(), player.GetComponent<Collider2D>());
        // A hit from the arrow leaves the player at 299 hp.
        Assert.Equal(299, PlayerController.Instance.hp);
        Engine.Run(1.5f);
        Assert.False(arrows.activeSelf);
        // After 1.5 s the group hides and the arrow is back at the group's position.
        Assert.Equal(arrows.transform.position, arrow.transform.position);

        Engine.Run(1.2f);
        // The stun marker hides 2 s after the stunned hit, the timeCountDownStun default that
        // Boss<T> sets.
        Assert.True(((GameObject)Fields.Get<object>(boss, "stunObj")).activeSelf);
        Hit(boss);
        Assert.Equal("StunHit", Anim(boss));
        Assert.Equal(70f, (float)Fields.Get<object>(boss, "bossHeath"));
        Engine.Run(2f);
        Assert.False(((GameObject)Fields.Get<object>(boss, "stunObj")).activeSelf);
    }

    [Fact]
    public void Boss2WalksAttacksRunsCallsEnemiesAndIsStunned()
    {
        World();
        GameObject hitbox = Inactive("Hitbox");
        GameObject noti1 = Inactive("Noti1");
        GameObject noti2 = Inactive("Noti2");
        // Spawn points at x 1 and 4, where the two summoned enemies are later found.
        Transform spawn1 = At(1f), spawn2 = At(4f);
        Boss_02 boss = Boss<Boss_02>(new[] { "Attack1:hit", "Attack2:hit", "Attack3:hit", "Die", "Run", "Walk", "Scream", "Stun", "StunLoop", "StunHit" },
            ("transStart", At(0f)), ("transEnd", At(5f)), ("maxSpeed", 4f), ("forceToApply", 100f), ("targetAttackPlayer", hitbox),
            ("ObjEnemy", new[] { new GameObject("Enemy") }), ("transSpawEnemy1", spawn1), ("transSpawEnemy2", spawn2), ("noti1", noti1), ("noti2", noti2), ("timeCountDownStun", 5f));
        // The player stands between transStart at x 0 and transEnd at x 5.
        player.transform.position = new Vector3(2f, 0f, 0f);
        Engine.Step();

        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        // Attack[12] accepts either Attack1 or Attack2 after each walk; Attack3 follows the run.
        Assert.Matches("^Animation1 Idle Scream Walk Attack[12] Walk Attack[12] Run Attack3$", Watch(boss, 15f, "Attack3"));
        // Each Watch string starts with the animation playing when it is called, so one string
        // begins where the last one ended.
        Assert.Equal("Attack3 Scream", Watch(boss, 2f, "Scream"));
        Engine.Step();
        Assert.True(noti1.activeSelf);
        // The stun here runs on the overridden 5 s timer.
        Assert.Equal("Scream Stun StunLoop", Watch(boss, 3f, "StunLoop"));
        Assert.Equal(spawn1.position, ((GameObject)Fields.Get<object>(boss, "enemy1")).transform.position);
        Assert.Equal(spawn2.position, ((GameObject)Fields.Get<object>(boss, "enemy2")).transform.position);

        Hit(boss);
        // A hit while stunned plays StunHit and sends it running within 1.1 s, and the second
        // notice appears.
        Assert.Equal("StunHit Run", Watch(boss, 1.1f));
        Assert.True(noti2.activeSelf);
    }

    [Fact]
    public void Boss3FliesBetweenItsPositionsFiresBurstsAndIsStunned()
    {
        World();
        Random.InitState(1);
        GameController.Instance.dataPrefab.vfxNomarBossAcqriousLighting = new GameObject("Lightning");
        GameObject burst = Inactive("Burst");
        var shooter = new GameObject("Shooter");
        shooter.transform.SetParent(burst.transform);
        new GameObject("Gun").transform.SetParent(shooter.transform);
        // The gun sits two levels down, Burst, then Shooter, then Gun; GetChild(0) reaches it.
        var gun = shooter.transform.GetChild(0).gameObject.AddComponent<BulletPool_1>();
        // Unity names instantiated copies of this prefab Bullet(Clone), the name prefix counted
        // after the stun.
        Fields.Set(gun, "bulletPrefab", new GameObject("Bullet", typeof(Rigidbody2D)));
        var pool = new GameObject("Pool").AddComponent<BulletPool>();
        Fields.Set(pool, "bulletPool_1Prefab", burst);
        Boss_03 boss = Boss<Boss_03>(new[] { "Attack1", "Attack2", "Run", "Stun:loopstun@0.2", "StunLoop", "StunHit" },
            ("transAttack2Right", At(5f, 2f)), ("transAttack2Left", At(-5f, 2f)), ("posAttack2_1", At(-2f, 2f)), ("posAttack2_2", At(2f, 2f)),
            ("bossShootPoint", At(0f, 2f)), ("speed", 10f), ("posYStun", -2f), ("posYFlyMax", 2f));
        // It starts at posYFlyMax, y 2.
        boss.transform.position = new Vector3(0f, 2f, 0f);
        Engine.Step();

        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        // Seeded: Attack2 at a point, then Attack1 over the player.
        Assert.Equal("Animation1 Idle Run Idle Attack2 Idle Run Idle Attack1 Idle Run Stun", Watch(boss, 20f, "Stun"));
        // The stun's loopstun event starts its loop.
        Assert.Equal("Stun StunLoop", Watch(boss, 0.5f, "StunLoop"));
        Assert.True(Object.FindObjectsOfType<Rigidbody2D>().Count(b => b.name.StartsWith("Bullet(")) > 0);
        // Stunned, it has dropped from its flying height 2 to posYStun, -2.
        Assert.Equal(-2f, boss.transform.position.y);
        // The hit during StunLoop leaves health at 100.
        Hit(boss);
        Assert.Equal(100f, (float)Fields.Get<object>(boss, "bossHeath"));

        Assert.Equal("StunLoop Idle Run", Watch(boss, 4f, "Run"));
        // Once it runs again, one hit takes 30 of the 100.
        Hit(boss);
        Assert.Equal(70f, (float)Fields.Get<object>(boss, "bossHeath"));
    }

    [Fact]
    public void Boss5AttacksFiresItsLaserAndFadesOutWhenItDies()
    {
        World();
        Random.InitState(1);
        // Builds n inactive effect objects named Effect0 upward; each call gives fresh ones for
        // the swipe, weapon, mount and effect arrays.
        GameObject[] Objects(int n) => Enumerable.Range(0, n).Select(i => Inactive("Effect" + i)).ToArray();
        GameObject[] effects = Objects(4);
        effects[3].AddComponent<AudioSource>();
        var laser = Inactive("Laser").AddComponent<LazerBoss5>();
        var hpBar = new GameObject("HP");
        Boss_05 boss = Boss<Boss_05>(new[] { "Attack1", "Attack1_2", "Attack1_loop", "Attack2:attack2@0.2", "Run:OnIdle@0.8", "StunLoop", "JumpUp", "JumpDown" },
            ("maxAttack", 2), ("transLeft", At(-4f)), ("transRight", At(4f)), ("lazer", laser), ("pointPlayerAttack", player.transform), ("moveSpeed", 10f),
            ("flottingHPObj", hpBar), ("backgoundParts", new[] { new GameObject("Forest").AddComponent<ForestBG>() }),
            ("swipe", Objects(2)), ("sweepWeapon", Objects(2)), ("mount", Objects(4)), ("boss_Effect", effects),
            ("boss_Source", new GameObject("Audio").AddComponent<AudioSource>()), ("boss_Audio", new AudioClip[6]),
            ("sprite", new GameObject("S1").AddComponent<SpriteRenderer>()), ("sprite2", new GameObject("S2").AddComponent<SpriteRenderer>()),
            ("sprite3", new GameObject("S3").AddComponent<SpriteRenderer>()), ("sprite4", new GameObject("S4").AddComponent<SpriteRenderer>()));
        Engine.Step();

        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        // Seeded with 1, it ends up at transLeft, x -4, and its body stays Static from JumpUp
        // until JumpDown sets it back to Dynamic.
        Assert.Equal("Idle Attack2 Run StunLoop JumpUp", Watch(boss, 10f, "JumpUp"));
        Assert.Equal(-4f, boss.transform.position.x);
        Assert.Equal(RigidbodyType2D.Static, boss.GetComponent<Rigidbody2D>().bodyType);
        Engine.Run(1.1f);
        // 1.1 s after JumpUp the laser is on; it turns off again by JumpDown.
        Assert.True(laser.gameObject.activeSelf);
        Assert.Equal(13f, hpBar.transform.position.x, 3);
        Assert.Equal("JumpUp JumpDown", Watch(boss, 3f, "JumpDown"));
        Assert.False(laser.gameObject.activeSelf);
        Assert.Equal(RigidbodyType2D.Dynamic, boss.GetComponent<Rigidbody2D>().bodyType);

        for (int i = 0; i < 4; i++)
        {
            // Four hits kill it.
            Hit(boss);
        }
        Engine.Run(0.5f);
        // Half a second into the death the sprites are about half faded.
        Assert.InRange(((SpriteRenderer)Fields.Get<object>(boss, "sprite")).color.a, 0.4f, 0.6f);
        Engine.Run(2f);
        // At 2.5 s the skeleton child is hidden, and at 5.6 s, 0.5 + 2 + 3.1, the boss is
        // destroyed; Unity's overloaded == reports a destroyed object as null.
        Assert.False(boss.GetComponentInChildren<SkeletonAnimation>(true).gameObject.activeSelf);
        Engine.Run(3.1f);
        Assert.True(boss == null);
    }

    [Fact]
    public void Boss4ScreamsStrikesChargesIntoTheWallIsKnockedBackAndEnragesAsItsBarFallsFromFull()
    {
        World();
        Random.InitState(2);
        var playerLook = player.AddComponent<UnitAnimation>();
        Fields.Set(playerLook, "skeletonAnimation", player.AddComponent<SkeletonAnimation>());
        Fields.Set(playerLook, "anim_CombatIdle", "CombatIdle");
        var pool = new GameObject("Pool").AddComponent<PoolManager>();
        // The pool's Strike, Axe and Wave objects are the prefabs whose Strike(Clone) and
        // Axe(Clone) copies are counted after the attacks.
        Fields.Set(pool, "performs", new[] { new GameObject("Strike"), new GameObject("Axe"), new GameObject("Wave") });
        GameController.Instance.poolManager = pool;
        // 100 health fills the 400-wide bar, so each health point is 4 wide.
        var datas = new BossDatas { HealthPoint = 100, BossSound_Stun = "Boss/Stun", BossSound_TakeDame = "Boss/Hit" };
        datas.bossAnimation.Anim_Enrage = "Enrage";
        var look = new GameObject("Look").AddComponent<SpriteRenderer>();
        Boss_04 boss = Boss<Boss_04>(new[] { "Scream", "Attack1:eventAttack1", "Attack2", "Attack3:spawAudioAxe1", "Run", "Stun", "Enrage" },
            ("posAttack1", Enumerable.Range(0, 6).Select(i => At(i)).ToArray()), ("posAttack3", At(0f)), ("posAttackAxe1", At(-1f, 3f)), ("posAttackAxe2", At(1f, 3f)),
            ("posXAttack2_Min", -10f), ("posXAttack2_Max", 6f), ("noti1", new GameObject()), ("noti2", new GameObject()), ("noti3", new GameObject()),
            ("bossDatas", datas), ("rendererDame", look), ("speedMax", 10f), ("boss01", new GameObject().AddComponent<BoxCollider2D>()));
        Fields.Set(boss, "boxCollider2D", boss.GetComponent<BoxCollider2D>());
        var look4 = boss.gameObject.AddComponent<UnitAnimation>();
        Fields.Set(look4, "skeletonAnimation", boss.GetComponentInChildren<SkeletonAnimation>());
        Fields.Set(boss, "unitAnimation", look4);
        var wind = new GameObject("Attack2Wind", typeof(BoxCollider2D), typeof(BossAttack));
        wind.transform.SetParent(boss.transform);
        boss.transform.position = new Vector3(0f, 1f, 0f);
        player.transform.position = new Vector3(3f, 1f, 0f);
        Engine.Step();
        RectTransform bar = (RectTransform)Fields.Get<object>(boss, "heathValue");
        Assert.Equal(400f, bar.sizeDelta.x);
        Assert.True(WorldGameController.Instance.isBossMode);
        Assert.Equal(0f, ManagerAds.Instance.bannerHeight);

        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        // Substring(8) drops the leading "Attack3 ", eight characters, that the second Watch
        // repeats, so the joined string names Attack3 once.
        Assert.Equal("Scream Idle Run Attack1 Attack3 Run", Watch(boss, 10f, "Attack3") + " " + Watch(boss, 2f, "Run").Substring(8));
        Assert.True(dialogs[3].activeSelf);
        Assert.True(Object.FindObjectsOfType<Transform>().Count(t => t.name == "Strike(Clone)") >= 6);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Axe(Clone)"));

        // With the player at x 12, past posXAttack2_Max, the charge stops at the wall at x 6;
        // precision 0 compares after rounding to a whole number.
        player.transform.position = new Vector3(12f, 1f, 0f);
        Assert.EndsWith("Attack2 Stun", Watch(boss, 20f, "Stun"));
        Assert.Equal(6f, boss.transform.position.x, 0);
        // The wall leaves it at 67 health.
        Assert.Equal(67f, (float)Fields.Get<object>(boss, "bossHeath"));
        Assert.EndsWith("Run", Watch(boss, 2f, "Run"));

        float x = boss.transform.position.x;
        Sword(boss);
        // 148 is 400 × 37/100, so the sword took 30 of the 67.
        Assert.Equal(148f, bar.sizeDelta.x, 3);
        Engine.Run(0.05f);
        // The damage renderer flashes red and is white again within 0.15 s, by which time the boss
        // has been knocked 0.6 to 1.1 to the left.
        Assert.Equal(Color.red, look.color);
        Engine.Run(0.1f);
        Assert.InRange(boss.transform.position.x - x, -1.1f, -0.6f);
        Assert.Equal(Color.white, look.color);
        Hit(boss);
        Engine.Step();
        // The next hit starts Enrage on track 1; 0.2 s later the same entry is still there, so it
        // is not restarted.
        var enrage = boss.GetComponentInChildren<SkeletonAnimation>().AnimationState.GetCurrent(1);
        Assert.Equal("Enrage", enrage.ToString());
        Engine.Run(0.2f);
        Assert.Same(enrage, boss.GetComponentInChildren<SkeletonAnimation>().AnimationState.GetCurrent(1));

        // The player well above it and behind: it turns and walks to them 2 faster; keys do nothing.
        player.transform.position = boss.transform.position + new Vector3(-6f, 3f, 0f);
        Engine.Press(KeyCode.A);
        Engine.Run(0.2f);
        // It moves left at 4 and stays at y 1 instead of climbing toward the player.
        Assert.Equal(-4f, boss.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(1f, boss.transform.position.y, 3);
    }
}
