/*
 * Runs the enemy controllers on hand-built objects and checks their movement, animations, bombs,
 * damage, deaths and despawns. World or Engine.Reset starts each test; World also replaces the
 * static gc and player that the class's tests share. Enemy builds an inactive object whose
 * skeleton lists the given animations, and Set fills private fields including every anim_ name.
 * The object is activated only after that, so its startup code sees the values. Shoot and
 * Engine.Touch stand in for collisions, and Engine.Run or Step advance time before each check.
 */
using System.Collections.Generic;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class EnemiesTests
{
    /// <summary>
    /// Static, and replaced on every World call; tests read whichever controller and player the
    /// latest World created.
    /// </summary>
    private static GameController gc;
    private static PlayerController player;

    // The level: game controller, pools (the bombs of E3/E5 and E8), the player at x.
    private static void World(float playerX = 3f)
    {
        Engine.Reset();
        gc = new GameObject("GC").AddComponent<GameController>();
        var pools = new GameObject("Pools").AddComponent<PoolLoader>();
        // The bomb prefab is inactive and has no gravity, so a thrown bomb keeps the velocity it
        // is given. Both pool entries share it.
        var bomb = new GameObject("Bomb");
        bomb.SetActive(false);
        bomb.AddComponent<Rigidbody2D>().gravityScale = 0f;
        bomb.AddComponent<CircleCollider2D>();
        bomb.AddComponent<BulletCtr>();
        Fields.Set(pools.PoolBullet, "listPoolingInfo", new List<PoolingInfo>
        {
            new PoolingInfo { name = "BulletEnemy3", prefab = bomb },
            new PoolingInfo { name = "BulletEnemy8", prefab = bomb }
        });
        player = new GameObject("Player").AddComponent<PlayerController>();
        player.gameObject.AddComponent<BoxCollider2D>();
        // Tests that must keep enemies from reaching the player pass a far x such as 100.
        player.transform.position = new Vector3(playerX, 0f, 0f);
    }

    // An inactive enemy with a skeleton listing these animations (any name when none), its hit
    // anchor and a collider.
    internal static (GameObject go, SkeletonAnimation sk) Enemy(params Spine.Animation[] anims)
    {
        var go = new GameObject("Enemy");
        go.SetActive(false);
        var asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        foreach (Spine.Animation a in anims)
        {
            // Each animation is added to the asset's skeleton data, so the skeleton can only play
            // the names passed in.
            asset.GetSkeletonData(false).Animations.Add(a);
        }
        var sk = go.AddComponent<SkeletonAnimation>();
        sk.skeletonDataAsset = asset;
        go.AddComponent<BoxCollider2D>();
        // The TxtPosAll child holding TxtPos forms the hit anchor the comment above names.
        var txt = new GameObject("TxtPosAll");
        txt.transform.SetParent(go.transform);
        new GameObject("TxtPos").transform.SetParent(txt.transform);
        return (go, sk);
    }

    internal static Transform Point(float x, float y = 0f, Transform parent = null)
    {
        var t = new GameObject("Point").transform;
        t.SetParent(parent);
        // Position is assigned after parenting, so x and y are world coordinates whatever the
        // parent.
        t.position = new Vector3(x, y, 0f);
        return t;
    }

    // Sets the fields named, and each anim_X field to the animation named x.
    internal static void Set(object o, params object[] pairs)
    {
        // Every non-public anim_ field gets its suffix in lower case, so anim_Run becomes "run".
        // This runs before the pairs, so a pair can still override it.
        foreach (var f in o.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.Name.StartsWith("anim_")))
        {
            f.SetValue(o, f.Name.Substring(5).ToLowerInvariant());
        }
        for (int i = 0; i < pairs.Length; i += 2)
        {
            Fields.Set(o, (string)pairs[i], pairs[i + 1]);
        }
    }

    // A player's slip bullet touching the enemy.
    internal static StopBulletCtr Shoot(GameObject enemy)
    {
        var bullet = new GameObject("Bullet") { layer = 12, tag = TagName.Item };
        var ctr = bullet.AddComponent<StopBulletCtr>();
        ctr.Type = BulletType.SlipBullet;
        // The bullet is typed as a slip bullet before the touch, so the enemy sees that type when
        // it is hit.
        Engine.Touch(bullet.AddComponent<BoxCollider2D>(), enemy.GetComponent<Collider2D>());
        return ctr;
    }

    /// <summary>
    /// FindObjectsOfType skips inactive objects by default, so bombs returned to the pool drop out
    /// of the count.
    /// </summary>
    private static BulletCtr[] Bombs() => Object.FindObjectsOfType<BulletCtr>();

    internal static Spine.Animation Anim(string name, string eventName = null)
    {
        // Every animation lasts one second; when an event name is given, the event fires at 0.5
        // seconds.
        return eventName == null ? new Spine.Animation(name, 1f) : new Spine.Animation(name, 1f, new Spine.Event(0.5f, new EventData(eventName)));
    }

    [Fact]
    public void E3RunsAttacksOnItsTimerAndItsBombHurtsThePlayer()
    {
        World();
        var (go, sk) = Enemy(Anim("run"), Anim("attack", "Bomb"), Anim("die"));
        var e3 = go.AddComponent<E3Controllor>();
        e3.enemyName = EnemyName.LotusBud;
        e3.eventName = "Bomb";
        // The bomb spawn point is a child one unit to the left of the enemy, and the end point
        // lies at x = -10.
        Set(e3, "skeleton", sk, "transEnd", Point(-10f), "transBomb", Point(-1f, 0f, go.transform), "isEnemyGem", true);
        go.SetActive(true);

        // During the first second the enemy only runs and throws nothing; after 1.6 seconds more
        // it attacks and throws exactly one bomb, moving left.
        Engine.Run(1f);
        Assert.Equal(-0.4f, go.transform.position.x, 1);
        Assert.Equal("run", sk.AnimationName);
        Assert.Empty(Bombs());

        Engine.Run(1.6f);
        Assert.Equal("attack", sk.AnimationName);
        BulletCtr bomb = Assert.Single(Bombs());
        Assert.True(bomb.GetComponent<Rigidbody2D>().velocity.x < 0f);

        // The bomb hitting the player costs one hp (299 remain) and the bomb disappears on the
        // next step.
        Engine.Touch(bomb.GetComponent<Collider2D>(), player.GetComponent<Collider2D>());
        Engine.Step();
        Assert.Equal(299, player.hp);
        Assert.Empty(Bombs());
        Engine.Run(0.6f);
        Assert.Equal("run", sk.AnimationName);
        Engine.Run(1.5f);
        // After the attack ends the enemy runs again, and "Complete attack" is logged exactly
        // once.
        Assert.Single(Engine.Logs, l => l.message == "Complete attack");
    }

    [Fact]
    public void E3RunsBetweenTwoAttacks()
    {
        World();
        var (go, sk) = Enemy(Anim("run"), Anim("attack", "Bomb"), Anim("die"));
        var e3 = go.AddComponent<E3Controllor>();
        e3.enemyName = EnemyName.E3;
        Set(e3, "skeleton", sk, "transEnd", Point(-10f), "transBomb", Point(-1f, 0f, go.transform), "timeDelayAttackStart", 0.5f, "timeDelayAttack", 1f);
        go.SetActive(true);
        // Steps until the first attack, capped at 600 steps so a broken timer cannot loop forever.
        for (int i = 0; i < 600 && sk.AnimationName != "attack"; i++)
        {
            Engine.Step();
        }
        // With a one-second delay between attacks, the enemy is back to running 1.1 and 2.1
        // seconds later.
        Engine.Run(1.1f);
        Assert.Equal("run", sk.AnimationName);
        Engine.Run(1f);
        Assert.Equal("run", sk.AnimationName);
    }

    [Fact]
    public void E3TakesHitsDiesIsCountedAndDespawned()
    {
        World();
        var (go, sk) = Enemy(Anim("run"), Anim("attack", "Bomb"), Anim("die"));
        go.AddComponent<EnemyHpCtr>();
        Fields.Set(go.GetComponent<EnemyHpCtr>(), "hp", 2);
        var e3 = go.AddComponent<E3Controllor>();
        e3.enemyName = EnemyName.E3;
        // Delays of 100 seconds keep it from attacking, so only the shots change its state.
        e3.timeDelayAttack = 100f;
        e3.timeDelayAttackStart = 100f;
        Set(e3, "skeleton", sk, "transEnd", Point(-10f), "transBomb", Point(-1f, 0f, go.transform));
        go.SetActive(true);
        Engine.Step();

        // The first shot takes hp from 2 to 1 and sets the skeleton's green channel to 0; the
        // bullet turns off on the next step.
        StopBulletCtr bullet = Shoot(go);
        Assert.Equal(1, go.GetComponent<EnemyHpCtr>().Hp);
        Assert.Equal(0f, sk.skeleton.G);
        Engine.Step();
        Assert.False(bullet.gameObject.activeSelf);

        // The second shot kills it: "die" plays, it joins the controller's dead list, and it is
        // inactive after 1.1 seconds. The E3 kill pref and its achievement each count 1.
        Shoot(go);
        Assert.Equal("die", sk.AnimationName);
        Assert.Contains(go, gc.listEnemyDead);
        Engine.Run(1.1f);
        Assert.False(go.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Kill_E3"));
        Assert.Equal(1, new AchievementInfo { typeAchievement = TypeAchievement.KillTheEnemyE3 }.GetAchievementComplete());
    }

    [Fact]
    public void E4RollersRollAcrossFromTheirStart()
    {
        World();
        var parent = new GameObject("Level").transform;
        // The acorn is given no transEnd field, only a parent that also holds a point named
        // TransEnd at x = 30. The ball's end point at x = 40 is set directly.
        Point(30f, 0f, parent).name = "TransEnd";
        var (acorn, sk1) = Enemy();
        acorn.transform.SetParent(parent);
        var a = acorn.AddComponent<E4Controller>();
        a.enemyName = EnemyName.Accorn;
        Set(a, "skeleton", sk1);
        var (ball, sk2) = Enemy();
        var b = ball.AddComponent<E4Controller>();
        b.enemyName = EnemyName.RubberFireBoll;
        Set(b, "skeleton", sk2, "transEnd", Point(40f));
        acorn.SetActive(true);
        ball.SetActive(true);

        Engine.Run(1f);
        Assert.Equal(24.587f + 6f, acorn.transform.position.x, 0);
        // After a second, the ball is expected 6 units from its x = 40 point.
        Assert.Equal(40f - 6f, ball.transform.position.x, 0);
    }

    [Fact]
    public void OnionHeadRisesAndSettlesAndGuavaTurnsToPhase2AtItsPoint()
    {
        World();
        var (onion, sk) = Enemy();
        var o = onion.AddComponent<E4Controller>();
        o.enemyName = EnemyName.OnionHead;
        // The onion head moves toward y = 3 at speed 5; the guava moves to its EnemyCtr target at
        // x = 2.
        Set(o, "skeleton", sk, "transEnd", Point(0f, 3f), "speed", 5f);
        var (guava, sk2) = Enemy();
        var ctr = guava.AddComponent<EnemyCtr>();
        ctr.transEndMove = Point(2f);
        var g = guava.AddComponent<E4Controller>();
        g.enemyName = EnemyName.GuavaFruit;
        Set(g, "skeleton", sk2, "speed", 4f, "spriteRenderer", guava.AddComponent<SpriteRenderer>());
        onion.SetActive(true);
        guava.SetActive(true);

        // After 1.1 seconds the onion is above 2.5 and playing "up". The guava has reached x = 2,
        // switched to phase 2 and idles.
        Engine.Run(1.1f);
        Assert.True(onion.transform.position.y > 2.5f);
        Assert.Equal("up", sk.AnimationName);
        Assert.True(ctr.isPhase2);
        Assert.Equal(2f, guava.transform.position.x, 3);
        Assert.Equal("idle", sk2.AnimationName);

        // By 1.2 seconds later the onion is back at y = 0 playing "down".
        Engine.Run(1.2f);
        Assert.Equal(0f, onion.transform.position.y);
        Assert.Equal("down", sk.AnimationName);
    }

    [Fact]
    public void E4AcornFireBallAndGuavaDieOfTheirHitWithTheirSound()
    {
        World();
        var sfx = new GameObject("Sfx").AddComponent<AudioSource>();
        var sound = new GameObject("Audio");
        sound.SetActive(false);
        Fields.Set(sound.AddComponent<SoundManager>(), "sfxSource", sfx);
        // The sound manager gets a shared effects source and three named clips; it is activated
        // only after both are set.
        Fields.Set(sound.GetComponent<SoundManager>(), "clips", new[] { "UI_FllingBomb", "Esm_FireBall_Death", "Esm_StoneIdol_Die" }.Select(n => new AudioClip { name = n }).ToArray());
        sound.SetActive(true);
        var parent = new GameObject("Level").transform;
        Point(30f, 0f, parent).name = "TransEnd";
        var (acorn, sk1) = Enemy();
        acorn.transform.SetParent(parent);
        Set(acorn.AddComponent<E4Controller>(), "enemyName", EnemyName.Accorn, "skeleton", sk1, "audioSource", acorn.AddComponent<AudioSource>());
        var (ball, sk2) = Enemy();
        Set(ball.AddComponent<E4Controller>(), "enemyName", EnemyName.RubberFireBoll, "skeleton", sk2, "transEnd", Point(40f));
        var (guava, sk3) = Enemy();
        guava.AddComponent<EnemyCtr>().transEndMove = Point(2f);
        Set(guava.AddComponent<E4Controller>(), "enemyName", EnemyName.GuavaFruit, "skeleton", sk3, "speed", 4f, "spriteRenderer", guava.AddComponent<SpriteRenderer>());

        // Each enemy is woken, stepped once and shot. It must play "die" with the sound on, then
        // be off with the sound stopped 1.1 seconds later.
        foreach (var (go, sk) in new[] { (acorn, sk1), (ball, sk2), (guava, sk3) })
        {
            go.SetActive(true);
            Engine.Step();
            Shoot(go);
            Assert.Equal("die", sk.AnimationName);
            Assert.True(sfx.isPlaying);
            Engine.Run(1.1f);
            Assert.False(go.activeSelf);
            Assert.False(sfx.isPlaying);
        }
        // No log may report a missing event receiver or an unknown sound name.
        Assert.DoesNotContain(Engine.Logs, l => l.message.Contains("no receiver") || l.message.Contains("Sound not found"));
    }

    [Fact]
    public void E4E5E6E8LoseTheGamesDamageDieAndAreDespawned()
    {
        // The player stands at x = 100 so none of the four reaches or attacks it during the test.
        World(100f);
        var enemies = new List<GameObject>();
        foreach (System.Type type in new[] { typeof(E4Controller), typeof(E5Controller), typeof(E6Controller), typeof(E8Controller) })
        {
            var (go, sk) = Enemy();
            go.AddComponent<Rigidbody2D>().gravityScale = 0f;
            go.AddComponent<AudioSource>();
            Fields.Set(go.AddComponent<EnemyHpCtr>(), "hp", 3);
            var c = go.AddComponent(type);
            Set(c, "skeleton", sk);
            if (type == typeof(E4Controller))
            {
                Set(c, "enemyName", EnemyName.OnionHead, "transEnd", Point(0f, 3f), "delayStart", 0f, "audioSource", go.GetComponent<AudioSource>());
            }
            if (type == typeof(E8Controller))
            {
                Set(c, "timeDelayAttack", 1f);
            }
            enemies.Add(go);
        }
        new GameObject("Audio").AddComponent<SoundManager>();
        // Bullet damage 2 against hp 3 leaves 1 hp after the first shot, and the second shot
        // kills.
        Fields.Set(gc, "dameBullet", 2);
        enemies.ForEach(e => e.SetActive(true));
        Engine.Step();

        enemies.ForEach(e => Shoot(e));
        Assert.All(enemies, e => Assert.Equal(1, e.GetComponent<EnemyHpCtr>().Hp));
        enemies.ForEach(e => Shoot(e));
        Assert.All(enemies, e => Assert.Equal("die", e.GetComponent<SkeletonAnimation>().AnimationName));
        // The dead list holds the enemies in the order they were shot.
        Assert.Equal(enemies, gc.listEnemyDead);
        Engine.Run(1.1f);
        Assert.All(enemies, e => Assert.False(e.activeSelf));
    }

    [Fact]
    public void E5JumpsAtThePlayerAndBombsOnItsCountdown()
    {
        World(3f);
        var (go, sk) = Enemy();
        go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        var e5 = go.AddComponent<E5Controller>();
        e5.DistanceToPlayer = 5f;
        e5.distanceToBomb = 4f;
        e5.ForceToApply = 10f;
        e5.JumpEnemyHeight = 3f;
        e5.maxSpeed = 4f;
        e5.Power = 2f;
        Set(e5, "skeleton", sk, "timeCountDown", 1f, "transBombFire", Point(1f, 0f, go.transform));
        go.SetActive(true);

        Engine.Run(0.05f);
        Vector2 v = go.GetComponent<Rigidbody2D>().velocity;
        // With the player 3 units right and jump height 3, the expected y is 10 × 3 / √18 ≈ 7.07,
        // the force times the upward share of a (3, 3) offset. x is held at the 4 max speed.
        Assert.Equal(4f, v.x, 3);
        Assert.Equal(10f * 3f / Mathf.Sqrt(18f), v.y, 3);
        Assert.True(sk.skeleton.FlipX);
        // One bomb exists right after the jump, and a second appears between 0.9 and 1.1 seconds,
        // on the one-second countdown.
        Assert.Single(Bombs());
        Engine.Run(0.85f);
        Assert.Single(Bombs());
        Engine.Run(0.2f);
        Assert.Equal(2, Bombs().Length);
    }

    [Fact]
    public void E6JumpChasesOnlyWithinItsDistance()
    {
        World(100f);
        var (go, sk) = Enemy();
        go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        var e6 = go.AddComponent<E6Controller>();
        e6.DistanceToPlayer = 5f;
        e6.ForceToApply = 2f;
        e6.JumpEnemyHeight = 6f;
        e6.maxSpeed = 3f;
        e6.checkGround = true;
        Set(e6, "skeleton", sk);
        go.SetActive(true);

        // With the player 100 units away, beyond the 5-unit distance, the enemy stays idle and
        // still.
        Engine.Run(0.5f);
        Assert.Equal(Vector2.zero, go.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal("idle", sk.AnimationName);

        player.transform.position = new Vector3(-3f, 0f, 0f);
        Engine.Run(0.1f);
        // With the player 3 units left, it jumps with x = -2, the force toward the player, and y =
        // 6, the jump height, then clears its ground flag.
        Assert.Equal(new Vector2(-2f, 6f), go.GetComponent<Rigidbody2D>().velocity);
        Assert.False(e6.checkGround);
        Assert.Equal("jump_up", sk.AnimationName);
    }

    [Fact]
    public void E8ThrowsBombsOnlyWhileSeen()
    {
        World();
        var (go, sk) = Enemy(Anim("idle"), Anim("attack", "Fire"), Anim("die"));
        var e8 = go.AddComponent<E8Controller>();
        e8.eventName = "Fire";
        e8.forceBoom = 2f;
        e8.timeDelayAttackStart = 0.5f;
        e8.timeDelayAttack = 2f;
        Set(e8, "skeleton", sk, "transBomb", Point(-1f, 0f, go.transform), "fireLeft", true);
        go.SetActive(true);

        // No bomb is thrown while unseen, even after the start delay has passed.
        Engine.Run(2f);
        Assert.Empty(Bombs());
        go.SendMessage("OnBecameVisible");
        // Once visible, one bomb is thrown within 1.2 seconds. Firing left leaves the skeleton
        // unflipped.
        Engine.Run(1.2f);
        Assert.Single(Bombs());
        Assert.False(sk.skeleton.FlipX);
        go.SendMessage("OnBecameInvisible");
        // Once invisible, no further bomb appears over 3 seconds, longer than the 2-second attack
        // delay.
        Engine.Run(3f);
        Assert.Single(Bombs());
    }

    [Fact]
    public void SpiderAndEnemeMovePatrolBetweenTheirPointsAndFlip()
    {
        Engine.Reset();
        var spider = new GameObject("Spider");
        spider.SetActive(false);
        spider.AddComponent<Animator>();
        var s = spider.AddComponent<SpiderMove>();
        s.pos1 = Point(1.3f);
        s.pos2 = Point(-1.3f);
        var walker = new GameObject("Walker");
        walker.SetActive(false);
        var w = walker.AddComponent<enemeMove>();
        w.pos1 = Point(1f);
        w.pos2 = Point(-1f);
        w.speed = 2f;
        spider.SetActive(true);
        walker.SetActive(true);

        // The spider starts its Run animation at once and has flipped to face left by 0.12
        // seconds.
        Engine.Run(0.05f);
        Assert.True(spider.GetComponent<Animator>().GetBool("Run"));
        Engine.Run(0.07f);
        Assert.Equal(-1f, spider.transform.localScale.x);
        Engine.Run(0.43f);
        // The walker is near x = 0.9 facing -1 after 0.55 seconds, then near -0.9 facing +1 a
        // second later.
        Assert.Equal(0.9f, walker.transform.position.x, 1);
        Assert.Equal(-1f, walker.transform.localScale.x);
        Engine.Run(1f);
        Assert.Equal(-0.9f, walker.transform.position.x, 1);
        Assert.Equal(1f, walker.transform.localScale.x);
    }

    [Fact]
    public void AnEnemyFallingIntoTheZoneIsRemoved()
    {
        Engine.Reset();
        var enemy = new GameObject("Enemy");
        var zone = new GameObject("Fall").AddComponent<enemyFall>();
        zone.enemy = enemy;
        var trigger = zone.gameObject.AddComponent<BoxCollider2D>();
        trigger.isTrigger = true;

        // The enemy entering the trigger is destroyed within 0.6 seconds; Unity's overloaded ==
        // reports a destroyed object as null.
        Engine.Touch(enemy.AddComponent<BoxCollider2D>(), trigger);
        Engine.Run(0.6f);
        Assert.True(enemy == null);
    }
}
