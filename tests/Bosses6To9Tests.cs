/*
 * Drives bosses 6 to 9 through their fights frame by frame, asserting positions, animations,
 * health, phases and spawned objects at set times. Each test builds the level through the local
 * World, which wraps BossScene.World, puts the player on layer 8 and adds a sound manager. It then
 * creates the boss with BossScene.Boss and activates it. Time advances through Engine.Step,
 * Engine.Run, RunUntil and Watch, and damage comes from Sword, Hit or direct TakeDameByPlayer
 * calls. Private boss state is read and written by name through Fields.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static BossScene;

public class Bosses6To9Tests
{
    /// <summary>
    /// Set by World; xUnit builds a new instance of the class for each test, so every test gets its
    /// own player.
    /// </summary>
    private GameObject player;

    // The level around a boss, with its sounds; the player on layer 8.
    private void World()
    {
        player = BossScene.World();
        // Layer 8 is the layer selected by the thrown bananas' target mask, 1 << 8 = 256.
        player.layer = 8;
        var sound = Inactive("Sound").AddComponent<SoundManager>();
        Fields.Set(sound, "clips", new AudioClip[0]);
        sound.gameObject.SetActive(true);
    }

    /// <summary>
    /// BossScene.Boss leaves the boss inactive. Activating it here, after every field is set, means
    /// its start-up sees the test's values.
    /// </summary>
    private static T Boss<T>(string[] anims, params (string field, object value)[] fields) where T : BossBase
    {
        T boss = BossScene.Boss<T>(anims, fields);
        boss.gameObject.SetActive(true);
        return boss;
    }

    /// <summary>
    /// Steps at 1/60 s until the named track shows the animation or the time runs out; 1 s is about
    /// 60 steps. It does not fail if the animation never appears, so callers assert afterwards.
    /// </summary>
    private static void RunUntil(BossBase boss, string anim, float seconds, int track = 0)
    {
        for (float t = 0f; t < seconds && Anim(boss, track) != anim; t += 1f / 60f)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// Clones are found by their "(Clone)" names, as in the Bolt, Warning, Mirror and Rainbow
    /// counts below.
    /// </summary>
    private static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    private static BossHPBar Bar()
    {
        var bar = Inactive("HPBar").AddComponent<BossHPBar>();
        Fields.Set(bar, "fill", new GameObject("Fill").AddComponent<Image>());
        bar.gameObject.SetActive(true);
        return bar;
    }

    [Fact]
    public void Boss8DropsAndThrowsBananasRunsWhenChargedLeapsLandsAndChangesPhase()
    {
        World();
        // The later checks that the banner auto-shows after the leap depend on this UI and this
        // context.
        new GameObject("Tags").AddComponent<TagController>();
        var ui = Inactive("UIInGame").AddComponent<ManagerUIInGame>();
        ui._textUziBullet = new GameObject("Uzi").AddComponent<Text>();
        ui.gameObject.SetActive(true);
        var context = Inactive("Context").AddComponent<GameContext>();
        Fields.Set(context, "probabilityBannerShowLowHPBoss", 100);
        context.gameObject.SetActive(true);
        GameObject drop = Inactive("Drop");
        // Both bananas get an Animator and a timeShow of 0.5 s. The test expects the Animator to
        // be off 0.3 s into Attack1 and on after 0.6 s more.
        GameObject[] dropped = Enumerable.Range(0, 2).Select(i => Inactive("Banana" + i)).ToArray();
        foreach (GameObject banana in dropped)
        {
            Fields.Set(banana.AddComponent<BananaAttack1_Boss8>(), "animator", banana.AddComponent<Animator>());
            Fields.Set(banana.GetComponent<BananaAttack1_Boss8>(), "timeShow", 0.5f);
        }
        var attack1 = drop.AddComponent<BananaAttack1Manager>();
        Fields.Set(attack1, "bananas", dropped);
        // Of the two drop points, the test expects the drop to move to the second one, (10, 5).
        Fields.Set(attack1, "posAttack1", new[] { At(40f, 5f), At(10f, 5f) });
        drop.SetActive(true);
        GameObject throws = Inactive("Throws");
        // Six thrown bananas, each a trigger with its own body, that target the player's layer.
        var thrown = Enumerable.Range(0, 6).Select(i => Inactive("Thrown" + i)).Select(go =>
        {
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            var banana = go.AddComponent<BananaAttack2_Boss8>();
            Fields.Set(banana, "myBody", go.AddComponent<Rigidbody2D>());
            Fields.Set(banana, "m_WhatIsTarget", (LayerMask)(1 << 8));
            return banana;
        }).ToArray();
        Fields.Set(throws.AddComponent<BananaAttack2Manager>(), "bananas", thrown);
        // With direction (1, 1) and force 3, the first thrown banana is expected to move right
        // (positive x velocity).
        Fields.Set(throws.GetComponent<BananaAttack2Manager>(), "direction", new Vector2(1f, 1f));
        Fields.Set(throws.GetComponent<BananaAttack2Manager>(), "force", 3f);
        throws.SetActive(true);
        GameObject ground = Inactive("Ground");
        ground.AddComponent<BoxCollider2D>().isTrigger = true;
        // BossScene.Boss adds "Animation1" and "Idle" after these specs and skips names already
        // present, so this Idle keeps its PlayAnimAttack1 event at 0.5 s. Events written without @
        // fire at 0.5 s.
        Boss_08 boss = Boss<Boss_08>(new[] { "Idle:PlayAnimAttack1@0.5", "Attack1:BeforAttack1@0.2:PlayAnimAttack2@0.9", "Attack2:BeforAttack2@0.1:Attack2@0.3",
            "Stun1:SetMoveToPosAttack@0.2", "StunHit", "StunLoop", "Run" },
            ("attack1Manager", attack1), ("posSpawBananaAttack2", At(0f, 2f)), ("speedMax", 20f), ("maxPhase", 2), ("timeEventPhase", 1f),
            ("triggerPlayer", Inactive("Hurtbox")), ("LowBar", Bar()), ("HightBar", Bar()), ("Name_Boss", GameController.BossName.Boss8),
            ("posYJumpMax", 5f), ("speedJumpUp", 1f), ("notifiJump", new GameObject()), ("triggerGround", ground),
            ("triggerAttack3", new GameObject()), ("coll2D", new GameObject().AddComponent<CapsuleCollider2D>()));
        // The ground trigger is activated only after its boss field is set.
        Fields.Set(ground.AddComponent<TriggerGround_Boss8>(), "boss", boss);
        ground.SetActive(true);
        // The skeleton data gets a "Phase2" skin; this test ends in phase 2.
        boss.GetComponentInChildren<SkeletonAnimation>().skeletonDataAsset.GetSkeletonData(false).Skins.Add(new Spine.Skin("Phase2"));
        boss.GetComponentInChildren<SkeletonAnimation>().loop = true;
        boss.GetComponentInChildren<SkeletonAnimation>().AnimationName = "Idle";

        // The idle starts the drop; the second drop point shows one banana.
        RunUntil(boss, "Attack1", 1f);
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(10f, 5f, 0f), drop.transform.position);
        Assert.Single(dropped, b => b.activeSelf);
        Assert.False(dropped.Single(b => b.activeSelf).GetComponent<Animator>().enabled);
        Engine.Run(0.6f);
        Assert.True(dropped.Single(b => b.activeSelf).GetComponent<Animator>().enabled);
        dropped[0].SetActive(true);
        dropped[1].SetActive(true);
        attack1.Play();
        Engine.Run(0.1f);

        // Then four or five bananas are thrown to the right, the way the boss faces.
        RunUntil(boss, "Attack2", 1f);
        Engine.Run(1.5f);
        Assert.InRange(thrown.Count(b => b.gameObject.activeSelf), 4, 5);
        Assert.True(thrown[0].GetComponent<Rigidbody2D>().velocity.x > 0f);
        Engine.Touch(thrown[0].GetComponent<Collider2D>(), player.GetComponent<Collider2D>());
        // The banana costs the player 1 hp here, and boss 6's slash with BossDame 10 leaves 290;
        // both fit a player that starts at 300.
        Assert.Equal(299, PlayerController.Instance.hp);
        Assert.False(thrown[0].gameObject.activeSelf);

        // The charge stuns it; it runs to its own edge and is hurtable again.
        boss.TakeDameByPlayer(new object[] { (int)MainCharacter.AttackType.CHARGE, 30 });
        Assert.Equal(70f, (float)Fields.Get<object>(boss, "bossHeath"));
        Assert.Equal("Stun1", Anim(boss));
        RunUntil(boss, "StunHit", 5f);
        // The player stands near x 0, and the run is expected to end between x −17 and −15.
        Assert.InRange(boss.transform.position.x, -17f, -15f);
        Engine.Run(0.4f);
        Assert.True(((GameObject)Fields.Get<object>(boss, "triggerPlayer")).activeSelf);
        Assert.Equal("Enemy", ((GameObject)Fields.Get<object>(boss, "triggerPlayer")).tag);

        // The sword takes the weapon's attack. Under half its health, the player stepping on its
        // ground trigger makes it leap; it comes back from the other side, lands and shows the banner.
        Sword(boss);
        // The sword takes 30, the itemMelee.attack set by BossScene.World, so 70 becomes 40.
        Assert.Equal(40f, (float)Fields.Get<object>(boss, "bossHeath"));
        Assert.False(ManagerAds.Instance.isBannerAutoShow);
        Engine.Touch(player.GetComponent<Collider2D>(), ground.GetComponent<Collider2D>());
        Engine.Run(0.2f);
        Assert.True(boss.transform.position.y > 5f);
        float x = boss.transform.position.x;
        Engine.SetVisible(boss.gameObject, false);
        // Hiding the boss mirrors its x as 60 − x; for example, a boss at x −16 reappears at 76.
        Assert.Equal(60f - x, boss.transform.position.x, 3);
        Engine.SetVisible(boss.gameObject, true);
        Assert.Equal(7.94f, boss.transform.position.y, 3);
        Assert.Equal("StunLoop", Anim(boss));
        Assert.True(ManagerAds.Instance.isBannerAutoShow);
        Assert.False(ground.activeSelf);

        // Its first phase ends shielded, the next starts full, and its end defeats the boss.
        Sword(boss);
        Sword(boss);
        Assert.False(((BossHPBar)Fields.Get<object>(boss, "LowBar")).gameObject.activeSelf);
        // With timeEventPhase set to 1 s, the 1.1 s run is enough for phase 2 to start, with
        // health back at 100.
        boss.TakeDameByPlayer(new object[] { (int)MainCharacter.AttackType.ATTACK, 40 });
        Engine.Run(1.1f);
        Assert.Equal(100f, (float)Fields.Get<object>(boss, "bossHeath"));
        Assert.Equal(2, (int)Fields.Get<object>(boss, "currentPhase"));
        boss.TakeDameByPlayer(new object[] { (int)MainCharacter.AttackType.ATTACK, 100 });
        Assert.True(((GameObject)Fields.Get<object>(boss, "objCoinKillBoss")).activeSelf);
    }

    [Fact]
    public void Boss9FliesFiresItsBoltRunsALightningPatternBobsAndIsDefeated()
    {
        World();
        // With the player at x 10, right of the fly range, the boss is expected to flip to face
        // it.
        player.transform.position = new Vector3(10f, 0f, 0f);
        var context = Inactive("Context").AddComponent<GameContext>();
        context.vFXGround = new GameObject("Ground");
        Fields.Set(context, "vFXSkyLayer", new GameObject("Sky").transform);
        Fields.Set(context, "frontEffectLayer", new GameObject("Front").transform);
        context.gameObject.SetActive(true);
        var bolt = new GameObject("Bolt").AddComponent<LightningFire>();
        var spawn = new GameObject("SpawnFire").transform;
        // Attack2 fires an "Attack3" event at 0.2 s. The 13 Warning objects are what the pattern
        // later clones as "Warning(Clone)".
        Boss_09 boss = Boss<Boss_09>(new[] { "Attack1", "Attack2:Attack3@0.2", "StunHit" },
            ("posXFlyMin", -4f), ("posXFlyMax", -2f), ("posYFlyMin", 3f), ("posYFlyMax", 4f), ("speedFlyRun", 20f),
            ("lightningFire", bolt), ("transSpawFire", spawn), ("ListPrefabDamageHitbox", Enumerable.Range(0, 13).Select(i => new GameObject("Warning")).ToArray()));
        // The fire spawn point is parented after the boss exists, so it moves with the boss.
        spawn.SetParent(boss.transform);

        // Two seconds in it faces the player, flies to a spot of its range and fires its bolt.
        Assert.Equal("Animation1 Attack1", Watch(boss, 3f, "Attack1"));
        Assert.True(boss.GetComponentInChildren<SkeletonAnimation>().skeleton.FlipX);
        Assert.InRange(boss.transform.position.x, -4f, -2f);
        Assert.InRange(boss.transform.position.y, 3f, 4f);
        Assert.Equal(1, Count("Bolt(Clone)"));

        // Then beside the player, 5 above it, a pattern: the warnings, then the beam, then a bob.
        Assert.EndsWith("Attack2", Watch(boss, 3f, "Attack2"));
        // The boss is expected at x 14, to within one decimal, with the player at 10.
        Assert.Equal(14f, boss.transform.position.x, 1);
        Engine.Run(0.3f);
        Assert.True(Count("Warning(Clone)") > 0);
        Engine.Run(1.3f);
        // 1.6 s after Attack2, still exactly one bolt clone exists.
        Assert.Equal(1, Count("Bolt(Clone)"));
        Engine.Run(1.2f);
        Assert.True(boss.transform.position.y > 5f);
        Assert.EndsWith("Attack1", Watch(boss, 3f, "Attack1"));

        // Each Hit deals 30, so the trace is 100 → 70 → 40 → 10 → −20, and the fourth hit defeats
        // the boss. The stun plays on track 1, not track 0.
        Hit(boss);
        Assert.Equal(70f, (float)Fields.Get<object>(boss, "bossHeath"));
        Assert.Equal("StunHit", boss.GetComponentInChildren<SkeletonAnimation>().AnimationState.GetCurrent(1).ToString());
        Hit(boss);
        Hit(boss);
        Hit(boss);
        Assert.True(((GameObject)Fields.Get<object>(boss, "objCoinKillBoss")).activeSelf);
    }

    /// <summary>
    /// Makes an inactive trigger object holding T for the factory; the tests count its "(Clone)"
    /// copies.
    /// </summary>
    private static T Part<T>(string name) where T : Component
    {
        var go = Inactive(name);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go.AddComponent<T>();
    }

    // Boss 6 in its level as the scene holds it: the table of its attacks, the factory of its
    // slashes and rainbow, its mirrors, the level's spawn points and the boss controller; the player
    // at x 3.
    private Boss_06 Boss6(out BossController controller, params (string field, object value)[] fields)
    {
        World();
        // Seeding Random fixes the order of wander spots and attack choices, so the fight runs the
        // same way each time.
        Random.InitState(2);
        new GameObject("Camera").AddComponent<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>();
        new GameObject("GameManager").AddComponent<GameManager>();
        var table = new GameObject("Table").AddComponent<TableManager>();
        // BossDame 10 is why the player drops to 290 after the first slash.
        table.Boss_06 = new Boss06Data { BossDame = 10, TimeSpawnSlash = 1f, TimeHoldBeforeUseAttack3 = 3f, NumAttackCondition = 2, PercentDameAttack3 = 50, SpeedMoveAttack3 = 10f };
        var factory = Inactive("Factory").AddComponent<FactoryMethodPattern>();
        Fields.Set(factory, "slash_01", Part<BossSlash_01>("Slash1"));
        Fields.Set(factory, "slash_03", Part<BossSlash_03>("Slash3"));
        Fields.Set(factory, "rainbow", Part<BossRainbow>("Rainbow"));
        Fields.Set(factory, "message", new GameObject("Message").AddComponent<TextUI>());
        factory.gameObject.SetActive(true);
        new GameObject("Util").AddComponent<UnityUtil>();
        new GameObject("Hits").AddComponent<PoolHieuUng>();
        var around = Inactive("Around").AddComponent<BossAround>();
        Fields.Set(around, "mirror", new GameObject("Mirror"));
        around.gameObject.SetActive(true);
        // Three spawn points are added to the level's list for boss placement.
        new GameObject("Level").AddComponent<LevelBossController>().listPosSpawnBossByIndexScene.AddRange(new[] { At(0f), At(1f), At(2f, 1f) });
        controller = new GameObject("BossController").AddComponent<BossController>();
        player.transform.position = new Vector3(3f, 0f, 0f);
        Boss_06 boss = Boss<Boss_06>(new[] { "Attack1:ACTION_ATTACK1", "Attack2:ACTION_ATTACK2", "AttackNormal:ACTION_ATTACK3", "Run", "Stun1" },
            new[] { ("posXMove_Min", (object)(-3f)), ("posXMove_Max", 3f), ("minPosYBoss", 0f), ("maxPosYBoss", 2f), ("speedMax", 5f) }.Concat(fields).ToArray());
        // Boss 6 has its skeleton on the child, which gets its own collider here.
        boss.transform.GetChild(0).gameObject.AddComponent<BoxCollider2D>();
        controller.Boss = boss;
        Engine.Step();
        // The player touches the boss once the first frame has run.
        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        return boss;
    }

    [Fact]
    public void Boss6WandersSlashesThrowsItsRainbowRunsAttack3IsStunnedAndItsDeathEndsTheLevel()
    {
        Boss_06 boss = Boss6(out BossController controller);

        // It wanders to spots of its range and attacks: slashes and rainbows, immune for a rainbow;
        // its first slash, before any attack 3, takes the boss's damage from the player it touches.
        bool slashed = false, rainbow = false, immune = false;
        string seen = "";
        var playerController = player.GetComponent<PlayerController>();
        // 1200 steps is about 20 s at 1/60 s a step. The loop stops once the stun is seen, and
        // seen collects each change of track-0 animation.
        for (int i = 0; i < 1200 && !seen.EndsWith("Stun1"); i++)
        {
            Engine.Step();
            var slash = Object.FindObjectOfType<BossSlash_01>();
            if (!slashed && slash != null)
            {
                // The slash is checked only the first time one appears, and it must come before
                // any AttackNormal, which is attack 3.
                Assert.DoesNotContain("AttackNormal", seen);
                Engine.Touch(slash.GetComponent<Collider2D>(), player.GetComponent<Collider2D>());
                Assert.Equal(290, playerController.hp);
            }
            slashed |= slash != null;
            // Left of the player, it slashes facing right, toward it.
            if (Anim(boss) == "Attack1" && boss.transform.position.x < 3f)
            {
                // The product of the two x scales is negative only when the boss faces right,
                // toward the player at x 3.
                Assert.True(boss.transform.localScale.x * boss.GetComponentInChildren<SkeletonAnimation>().Skeleton.ScaleX < 0f);
            }
            rainbow |= Count("Rainbow(Clone)") > 0;
            immune |= controller.isImmunity && Count("Rainbow(Clone)") > 0;
            if (Anim(boss) != null && !seen.EndsWith(Anim(boss)))
            {
                seen += " " + Anim(boss);
            }
        }
        Assert.True(slashed && rainbow && immune);
        // The wander range is −3 to 3, with half a unit of slack.
        Assert.InRange(boss.transform.position.x, -3.5f, 3.5f);

        // Attack 3 went first, then the stun: at its end a mirror, more health, a short immunity.
        Assert.Contains("AttackNormal Stun1", seen);
        Assert.True(boss.isStun);
        // After 1.1 s the stun is over, one mirror exists, hpMax reads 200, and immunity holds for
        // a while longer; it is gone 1.6 s later.
        Engine.Run(1.1f);
        Assert.False(boss.isStun);
        Assert.Equal(1, Count("Mirror(Clone)"));
        Assert.Equal(200, (int)Fields.Get<object>(boss, "hpMax"));
        Assert.True(controller.isImmunity);
        Engine.Run(1.6f);
        Assert.False(controller.isImmunity);

        // The sword takes the weapon's attack.
        Sword(boss);
        // 100 − 30 from the sword leaves 70, so the 70 that follows brings HP to 0.
        Assert.Equal(70, boss.HP);
        boss.TakeDameByPlayer(new object[] { 70 });
        Engine.Step();
        Assert.Equal(0, Count("Mirror(Clone)"));
        Engine.Run(5.1f);
        Assert.True(((GameObject)Fields.Get<object>(boss, "objCoinKillBoss")).activeSelf);
    }

    [Fact]
    public void Boss6IsStunnedAfterItsAttack3WhileThePlayerKeepsSlashing()
    {
        // Health of 1000 keeps the boss alive through the swings made every 20 steps, three a
        // second.
        Boss_06 boss = Boss6(out _, ("bossHeath", 1000f));
        string seen = "";
        for (int i = 0; i < 1200 && !seen.EndsWith("Stun1"); i++)
        {
            if (i % 20 == 0)
            {
                Sword(boss);
            }
            Engine.Step();
            if (Anim(boss) != null && !seen.EndsWith(Anim(boss)))
            {
                seen += " " + Anim(boss);
            }
        }
        Assert.EndsWith("AttackNormal Stun1", seen);
        Assert.True(boss.HP < 1000);
        // 66 steps at 1/60 s is 1.1 s, the length of the stun in the previous test, with a swing
        // on every step.
        for (int i = 0; i < 66; i++)
        {
            Sword(boss);
            Engine.Step();
        }
        Assert.False(boss.isStun);
        Assert.Equal(1, Count("Mirror(Clone)"));
    }

    [Fact]
    public void Boss7RainsFireAndRocksShowsItsNoticeFillsItsEnergyPerHitChargesOncePerFullEnergyAndIsDefeated()
    {
        World();
        // Boss energy starts at 0, matching the empty progress bar set on the canvas below.
        ProfileManager.gameSetup.profile_progress.progress_boss_has_energy = 0f;
        var canvas = Inactive("Canvas").AddComponent<CanvasBossGame>();
        Fields.Set(canvas, "barBossHP", new GameObject("Bar").AddComponent<Image>());
        canvas.progressBarBossHP = 0f;
        canvas.gameObject.SetActive(true);
        var warning = Inactive("Warning").AddComponent<SpawnWarningController>();
        Fields.Set(warning, "warning", new GameObject("Sign"));
        warning.gameObject.SetActive(true);
        var rock = Inactive("Rock").AddComponent<ThrowRock>();
        Fields.Set(rock, "rock", new GameObject("Stone"));
        Fields.Set(rock, "warning", new GameObject("Mark"));
        var pool = new ObjectPool();
        // Three pool entries, named FireBoss, ThrowRockStep1 and NotifiController, provide the
        // fire, the rock and the notice.
        Fields.Set(pool, "listPoolingInfo", new System.Collections.Generic.List<PoolingInfo> {
            new PoolingInfo { name = "FireBoss", prefab = new GameObject("Fire") }, new PoolingInfo { name = "ThrowRockStep1", prefab = rock.gameObject },
            new PoolingInfo { name = "NotifiController", prefab = new GameObject("Notice", typeof(RectTransform), typeof(BossNotifiController)) } });
        var pooler = Inactive("Pooler").AddComponent<ObjectPoolerManager>();
        Fields.Set(pooler, "pool", pool);
        pooler.gameObject.SetActive(true);
        var body = Inactive("Body").AddComponent<BodyBossController>();
        Fields.Set(body, "animator", body.gameObject.AddComponent<Animator>());
        body.gameObject.SetActive(true);
        GameObject notices = new GameObject("Notices");
        player.transform.position = new Vector3(6f, 0f, 0f);
        // The "Fire" event fires at 0.3 s and "ShowNotifi" at the 0.5 s default. Of the three
        // spawn points, two fires are expected to be active, with the rock at the third, (2, 0).
        Boss_07 boss = Boss<Boss_07>(new[] { "Attack1:Fire@0.3:ShowNotifi", "Attack2", "Run", "Stun", "StunLoop", "StunHit" },
            ("posXFlyMin", -3f), ("posXFlyMax", -1f), ("posYFlyMin", 2f), ("posYFlyMax", 3f), ("speedFlyNormal", 2f), ("speedFlyRun", 4f),
            ("posSpawFires", new System.Collections.Generic.List<ListVector2> { new ListVector2(new System.Collections.Generic.List<Vector2> { new Vector2(-1f, 0f), new Vector2(1f, 0f), new Vector2(2f, 0f) }) }),
            ("perentSetPos", new GameObject("Fires")), ("perentNotifis", notices), ("mainController", body), ("_currentSetup", new BossSetup { IsBossPhanThan = true }),
            ("bossHeath", 700f));
        // The behaviour is added after activation and put into both _body and _behaviours.
        var move = boss.gameObject.AddComponent<BossBehavior>();
        Fields.Set(boss, "_body", move);
        Fields.Set(boss, "_behaviours", new System.Collections.Generic.List<BossBehavior> { move });
        Engine.Step();

        // Two seconds in it flies to a spot of its range and rains fire and rocks at its points.
        Engine.Touch(player.GetComponent<Collider2D>(), boss.GetComponent<Collider2D>());
        RunUntil(boss, "Attack1", 6f);
        Assert.InRange(boss.transform.position.x, -3f, -1f);
        Engine.Run(0.9f);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Fire(Clone)" && t.gameObject.activeSelf));
        Assert.Equal(new Vector3(2f, 0f, 0f), Object.FindObjectsOfType<ThrowRock>().Single(r => r.name == "Rock(Clone)").transform.position);
        Assert.True(notices.transform.GetChild(0).gameObject.activeSelf);

        // Then it chases the player, stuns itself, and each hit in its stun fills its energy.
        Engine.Run(2.2f);
        Assert.True(boss.transform.position.x > -1f);
        // The stun runs on track 1, so the waits and checks below read track 1.
        RunUntil(boss, "StunLoop", 5f, 1);
        Sword(boss);
        Sword(boss);
        // The two swings lower health by a single 30, from 700 to 670, and fill a tenth of the
        // bar; that is why the counter below starts at 1.
        Assert.Equal(670f, (float)Fields.Get<object>(boss, "bossHeath"));
        Assert.Equal(0.1f, canvas.progressBarBossHP, 3);

        // Ten hits fill it and it charges once; the energy starts again from 0, round after round,
        // till the sword defeats it.
        var charges = new System.Collections.Generic.List<int>();
        int hits = 1;
        string last = "";
        // The loop runs at most 3600 steps (60 s) and swings on every step the stun loop shows. A
        // charge is recorded, with the hit count, on each change to Attack2.
        for (int i = 0; i < 60 * 60 && !((GameObject)Fields.Get<object>(boss, "objCoinKillBoss")).activeSelf; i++)
        {
            if (Anim(boss, 1) == "StunLoop")
            {
                Sword(boss);
                hits++;
            }
            Engine.Step();
            if (Anim(boss, 1) == "Attack2" && last != "Attack2")
            {
                charges.Add(hits);
            }
            last = Anim(boss, 1);
        }
        // Charges at 10 and 20 hits are followed by 4 more. The bar reads 4/10 = 0.4, and 700 − 24
        // × 30 = −20 ends the fight.
        Assert.Equal(new[] { 10, 20 }, charges);
        Assert.Equal(24, hits);
        Assert.Equal(0.4f, canvas.progressBarBossHP, 3);
        Assert.True(((GameObject)Fields.Get<object>(boss, "objCoinKillBoss")).activeSelf);
    }
}
