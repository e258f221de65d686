/*
 * Exercises each trap and moving-item component on its own, in a freshly reset scene with only the
 * objects and fields it needs. At places objects. Add attaches a component to an inactive object
 * and sets its fields by name before restoring the active state. Collider adds a 2D collider with
 * a trigger flag and tag, and Player builds a tagged player with a box collider. Each test
 * advances time with Run or Step, raises contacts with Touch and Untouch on collider pairs, and
 * checks positions, angles, flags or health at chosen times.
 */
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class TrapsTests
{
    /// <summary>
    /// Creates a named object at (x, y, 0) and returns its transform; most tests use these as
    /// waypoints.
    /// </summary>
    private static Transform At(float x, float y, string name = "point")
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        return go.transform;
    }

    // Adds T to the object as a scene holds it: fields set before it wakes.
    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        // The object's active state is remembered and restored, so an object that was active
        // before is active again and its component wakes with the fields already set.
        bool active = go.activeSelf;
        go.SetActive(false);
        T component = go.AddComponent<T>();
        // Fields come as name and value pairs: even indexes are field names, odd ones their
        // values, so the array must hold an even count.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(component, (string)fields[i], fields[i + 1]);
        }
        go.SetActive(active);
        return component;
    }

    /// <summary>
    /// Adds a 2D collider of type T; the tag is changed only when one is given.
    /// </summary>
    private static T Collider<T>(GameObject go, bool trigger = false, string tag = null) where T : Collider2D
    {
        T collider = go.AddComponent<T>();
        collider.isTrigger = trigger;
        if (tag != null)
        {
            go.tag = tag;
        }
        return collider;
    }

    /// <summary>
    /// The player's collider carries the Player tag and is not a trigger; it is handed back through
    /// out so tests can touch it.
    /// </summary>
    private static PlayerController Player(out BoxCollider2D collider)
    {
        var go = new GameObject("Player");
        collider = Collider<BoxCollider2D>(go, false, "Player");
        return go.AddComponent<PlayerController>();
    }

    [Fact]
    public void SawMovesBetweenItsPointsAfterItsDelaysAndSpins()
    {
        Engine.Reset();
        var saw = At(0f, 0f, "saw");
        // The plain saw waits its 1 s start delay, then covers the 4 units at 2 per second and
        // arrives at 3 s; after a 1 s turn delay it is back by 6 s. The checks at 0.9, 4.05 and
        // 7.1 s fall in the first wait, at the far point and back at the start.
        var controller = Add<SawMoveItemController>(new GameObject("SawTrap"), "listPosMove", new[] { At(0f, 0f), At(4f, 0f) }, "sawTransform", saw);
        controller.speedMove = 2f;
        controller.speedRotate = 1f;
        controller.directionRotate = 1;
        controller.timeStartDelayMove = 1f;
        controller.timeDelayMoveOfTurn = 1f;
        var lerpSaw = At(0f, 0f, "lerpSaw");
        // The lerp saw moves at once: at 0.9 s it is 1.8 units along, 2 units per second on a
        // linear ease.
        Add<SawMoveItemController>(new GameObject("LerpSawTrap"), "listPosMove", new[] { At(0f, 0f), At(4f, 0f) }, "sawTransform", lerpSaw,
            "isMoveLerp", true, "speedMove", 2f, "moveLerpEase", Ease.Linear);

        Engine.Run(0.9f);
        Assert.Equal(0f, saw.position.x, 2);
        Assert.Equal(1.8f, lerpSaw.position.x, 1);
        Engine.Run(1.1f + 1f + 1.05f);
        Assert.Equal(4f, saw.position.x, 2);
        Assert.NotEqual(0f, saw.eulerAngles.z, 0);
        Engine.Run(1f + 2.05f);
        Assert.Equal(0f, saw.position.x, 2);
    }

    [Fact]
    public void SawGoesToAndFroBetweenItsPointsAndTurns()
    {
        Engine.Reset();
        Add<SoundManager>(new GameObject("Sound"), "clips", new AudioClip[0]);
        // The blade starts midway at x 2 and moves 4 units per second. It is expected near 0 after
        // 0.5 s, near 4 after a further 1 s and back near 2 after another 0.5 s, with its angle
        // turned below 360.
        Transform blade = At(2f, 0f, "blade");
        var saw = Add<Saw>(new GameObject("Saw"), "pos1", At(0f, 0f), "pos2", At(4f, 0f), "saw", blade);
        saw.speedMove = 4f;
        saw.speedRotate = 3f;

        Engine.Run(0.5f);
        Assert.InRange(blade.position.x, 0f, 0.1f);
        Engine.Run(1f);
        Assert.InRange(blade.position.x, 3.9f, 4f);
        Engine.Run(0.5f);
        Assert.InRange(blade.position.x, 1.8f, 2.2f);
        Assert.InRange(blade.eulerAngles.z, 280f, 359f);
    }

    [Fact]
    public void TwoColumnsGoOutAndBackAgainAndAgain()
    {
        Engine.Reset();
        var column1 = new GameObject("c1");
        var column2 = new GameObject("c2");
        var spikes = Add<TwoColumnSpikeController>(new GameObject("Spikes"), "column1", column1, "column2", column2,
            "pos1Column1", At(0f, 2f), "pos2Column1", At(0f, 0f), "pos1Column2", At(3f, 2f), "pos2Column2", At(3f, 0f));
        spikes.speedMove = 2f;
        spikes.speedMoveBack = 4f;
        spikes.delayTimeStartMove = 1f;
        spikes.delayTimeNextMove = 0.5f;

        // Column 2 is expected at its first point (y 2) after 2 s. Column 1 is expected between
        // its points at 2.75 s, at y 0 by 3.05 s and moving again at 3.65 s.
        Engine.Run(2f);
        Assert.Equal(2f, column2.transform.position.y, 2);
        Engine.Run(0.75f);
        Assert.InRange(column1.transform.position.y, 0.1f, 1.9f);
        Engine.Run(0.3f);
        Assert.Equal(0f, column1.transform.position.y, 2);
        Engine.Run(0.6f);
        Assert.InRange(column1.transform.position.y, 0.1f, 1.9f);
    }

    [Fact]
    public void ColumnGoesOutWaitsAndComesBack()
    {
        Engine.Reset();
        var column = At(5f, 5f, "column").gameObject;
        var spike = Add<ColumnSpikeController>(new GameObject("Column"), "column1", column, "pos1Column", At(0f, 0f), "pos2Column", At(0f, 3f));
        spike.speedMove = 3f;
        spike.speedMoveBack = 6f;
        spike.delayTimeStartMove = 0.5f;
        spike.delayTimeMoveBack = 1f;
        spike.delayTimeNextMove = 1f;

        // The checks fit this timeline at 3 units per second out and 6 back: a 0.5 s delay, 1 s up
        // to y 3 by 1.5 s, a 1 s wait, 0.5 s down to y 0 by 3 s, a 1 s wait, then up again, 1.86
        // units by 4.62 s.
        Engine.Run(1.57f);
        Assert.Equal(3f, column.transform.position.y, 2);
        Engine.Run(1.55f);
        Assert.Equal(0f, column.transform.position.y, 2);
        Engine.Run(1.5f);
        Assert.True(column.transform.position.y > 0.5f);
    }

    [Fact]
    public void FireStartsAfterItsDelayAndPausesAtEachEnd()
    {
        Engine.Reset();
        var fire = Add<FireMoveController>(new GameObject("Fire"), "posMove1", At(0f, 0f), "posMove2", At(2f, 0f));
        fire.timeMove = 1f;
        fire.timeDelayMove = 1f;
        fire.timeStartDelayMove = 0.5f;

        // With 1 s moves and 1 s pauses after a 0.5 s start delay, the fire reaches x 2 at 1.5 s,
        // leaves at 2.5 s, is back at 0 by 3.5 s and leaves again at 4.5 s. The checks at 2.3,
        // 3.0, 4.2 and 4.8 s fall in those phases.
        Engine.Run(2.3f);
        Assert.Equal(2f, fire.transform.position.x, 2);
        Engine.Run(0.7f);
        Assert.InRange(fire.transform.position.x, 0.8f, 1.2f);
        Engine.Run(1.2f);
        Assert.Equal(0f, fire.transform.position.x, 2);
        Engine.Run(0.6f);
        Assert.True(fire.transform.position.x > 0.3f);
    }

    [Fact]
    public void SpikeRockCyclesThroughItsPoints()
    {
        Engine.Reset();
        Transform rock = At(9f, 9f, "rock");
        var mover = Add<RockSpikeMoveItemController>(new GameObject("Rock"), "listPosMove", new[] { At(0f, 0f), At(2f, 0f), At(2f, 2f) }, "rockTransform", rock);
        mover.speedMove = 2f;
        mover.timeStartDelayMove = 1f;
        mover.isMoveLerp = true;
        mover.moveEase = Ease.Linear;

        // The rock is expected at the second point (x 2) by 1.05 s, at the third (y 2) by 3.1 s,
        // and heading back toward the first by 5.6 s.
        Engine.Run(1.05f);
        Assert.Equal(2f, rock.position.x, 2);
        Engine.Run(2.05f);
        Assert.Equal(2f, rock.position.y, 2);
        Engine.Run(2.5f);
        Assert.True(rock.position.x < 2f);
    }

    [Fact]
    public void RockKeepsTurningCycleAfterCycle()
    {
        Engine.Reset();
        Transform rock = At(0f, 0f, "rock");
        // The rock is expected near 270 degrees at 1.55 s and near 90 one second later, half a
        // turn on.
        Add<RockMoveRotate>(new GameObject("Rotator"), "objectRotate", rock, "rotateSpeed", 1f, "rotateInterval", 1f);
        // The effect turns 90 degrees per second: 2.55 s gives 229.5, inside the 220 to 240 check.
        var effect = Add<ARPGFX.ARPGFXRotation>(new GameObject("Effect"), "rotateVector", new Vector3(0f, 0f, 90f));

        Engine.Run(1.55f);
        Assert.InRange(rock.eulerAngles.z, 250f, 290f);
        Engine.Run(1f);
        Assert.InRange(rock.eulerAngles.z, 70f, 110f);
        Assert.InRange(effect.transform.eulerAngles.z, 220f, 240f);
    }

    [Fact]
    public void LoadedElevatorRisesItsSiblingSinksAndTheWheelFollows()
    {
        Engine.Reset();
        var pair = new GameObject("Pair");
        GameObject left = new GameObject("Left");
        GameObject right = new GameObject("Right");
        left.transform.SetParent(pair.transform);
        right.transform.SetParent(pair.transform);
        var leftCollider = Collider<BoxCollider2D>(left);
        Collider<BoxCollider2D>(right);
        // Right is added first so that it exists when left is given it as its sibling.
        Add<RopeElevator>(right, "speed", 60f);
        RopeElevator elevator = Add<RopeElevator>(left, "siblingRopeElevator", right.GetComponent<RopeElevator>(), "speed", 60f);
        var chains = new GameObject("Chains").AddComponent<MeshRenderer>();
        var wheel = Add<FixedWheelController>(new GameObject("Wheel"), "ropeLeft", elevator, "movingSpeed", 10f, "isLeft", true, "chains", chains);
        var crate = new GameObject("Crate");
        var crateCollider = Collider<BoxCollider2D>(crate);
        crate.AddComponent<RopeElevator>().weight = 2f;
        Engine.Step();

        // Touching a weight of 2 at speed 60 is expected to lift the left side by 1 unit and lower
        // its sibling by 1, turning the wheel and scrolling the chains by 10. On untouch the left
        // side returns to 0.
        Engine.Touch(leftCollider, crateCollider);

        Assert.Equal(1f, left.transform.localPosition.y, 3);
        Assert.Equal(-1f, right.transform.localPosition.y, 3);
        Assert.Equal(10f, wheel.transform.eulerAngles.z, 2);
        Assert.Equal(10f, chains.material.mainTextureOffset.y, 3);
        Engine.Untouch(leftCollider, crateCollider);
        Assert.Equal(0f, left.transform.localPosition.y, 3);
    }

    [Fact]
    public void PlayerSteppingOnALoadedElevatorMovesItAndSteppingOffLetsItBack()
    {
        Engine.Reset();
        var left = new GameObject("Left");
        left.transform.SetParent(new GameObject("Pair").transform);
        var leftCollider = Collider<BoxCollider2D>(left);
        Add<RopeElevator>(left, "speed", 60f);
        var crate = Collider<BoxCollider2D>(new GameObject("Crate"));
        Add<RopeElevator>(crate.gameObject, "<weight>k__BackingField", 1f);
        Player(out BoxCollider2D player);
        Engine.Step();

        // The crate alone, weight 1, leaves the elevator at 0; adding the player raises it to 1,
        // and the player leaving brings it back to 0.
        Engine.Touch(leftCollider, crate);
        Assert.Equal(0f, left.transform.localPosition.y, 3);
        Engine.Touch(leftCollider, player);
        Assert.Equal(1f, left.transform.localPosition.y, 3);
        Engine.Untouch(leftCollider, player);
        Assert.Equal(0f, left.transform.localPosition.y, 3);
    }

    [Fact]
    public void OffsetScrollerScrollsOnlyWhileSeenAndGivesBackItsOffset()
    {
        Engine.Reset();
        var go = new GameObject("Water");
        var renderer = go.AddComponent<MeshRenderer>();
        renderer.material.mainTextureOffset = new Vector2(0f, 0.3f);
        var scroller = Add<OffsetScroller>(go, "_renderer", renderer, "scrollSpeed", 0.25f);
        // Offset x stays 0 through an unseen second and reaches 0.5 after a seen one; deactivating
        // the object puts back the starting (0, 0.3).
        Engine.Run(1f);
        Assert.Equal(0f, renderer.sharedMaterial.mainTextureOffset.x);

        Engine.SetVisible(go, true);
        Engine.Run(1f);
        Assert.Equal(0.5f, renderer.sharedMaterial.mainTextureOffset.x, 2);
        go.SetActive(false);
        Assert.Equal(new Vector2(0f, 0.3f), renderer.sharedMaterial.mainTextureOffset);
    }

    [Fact]
    public void WheelOfFourKeepsItsPlatformsLevelUnderTheirPoints()
    {
        Engine.Reset();
        var center = new GameObject("Center");
        // The point starts 2 units right of the centre, as its child.
        Transform point = At(2f, 0f);
        point.SetParent(center.transform);
        Transform ground = At(2f, 0f, "ground");
        var wheel = Add<Rotate4ItemController>(new GameObject("Wheel"), "centerPointObject", center, "point", new[] { point }, "ground", new[] { ground });
        wheel.speedRotate = 9f;
        wheel.direction = 1;
        wheel.offsetY = -0.5f;

        // After 1 s the point is expected a quarter turn round, at (0, 2); the platform sits
        // offsetY below it, at (0, 1.5), with no tilt.
        Engine.Run(1f);

        Assert.Equal(0f, ground.position.x, 1);
        Assert.Equal(1.5f, ground.position.y, 1);
        Assert.Equal(0f, ground.eulerAngles.z, 2);
    }

    [Fact]
    public void NutGoesDownToItsLowPointThenAcrossToTheOther()
    {
        Engine.Reset();
        Add<SoundManager>(new GameObject("Sound"), "clips", new AudioClip[0]);
        var nut = At(0f, 5f, "nut").gameObject;
        var item = Add<RotateItem>(new GameObject("Item"), "mainObj", nut, "pos2nut", At(0f, 0f), "pos1nut", At(3f, 0f));
        // Starting with down set, the nut is expected at its low point (0, 0) and heading across
        // by 2 s. By 3.2 s it should be at the other point (3, 0) with all four down flags
        // cleared.
        item.down = true;

        Engine.Run(2f);
        Assert.Equal(0f, nut.transform.position.y, 3);
        Assert.InRange(nut.transform.position.x, 0.1f, 2.9f);
        Engine.Run(1.2f);
        Assert.Equal(3f, nut.transform.position.x, 3);
        Assert.False(item.down || item.down1 || item.down2 || item.down3);
    }

    [Fact]
    public void PlayerFarAboveSetsOffTheRockThatShakesWithTheCameraThenFalls()
    {
        Engine.Reset();
        var camera = new GameObject("Camera");
        camera.AddComponent<ProCamera2D>();
        var shake = camera.AddComponent<ProCamera2DShake>();
        var rock = At(0f, -12f, "Rock").gameObject;
        var body = rock.AddComponent<Rigidbody2D>();
        var animator = rock.AddComponent<Animator>();
        // With timeDelayFalling at 1 s, the rock holds at y -12 through 0.9 s and is below -12.5
        // by 1.4 s.
        var falling = Add<FallingRock>(rock, "rb2", body, "boxTrigger", new GameObject("Box"), "animator", animator, "timeDelayFalling", 1f, "shakePro", shake);
        var trigger = new GameObject("Trigger");
        var triggerCollider = Collider<BoxCollider2D>(trigger, true);
        Add<TriggerRock>(trigger, "falling", falling);
        Player(out BoxCollider2D player);
        Engine.Step();

        // Touching the trigger starts the SHAKE animation and turns the trigger object off, so it
        // cannot be set off again; the camera moves off zero while the shake runs.
        Engine.Touch(triggerCollider, player);
        Assert.True(animator.GetBool("SHAKE"));
        Assert.False(trigger.activeSelf);
        Engine.Run(0.2f);
        Assert.NotEqual(Vector3.zero, camera.transform.position);
        Engine.Run(0.7f);
        Assert.Equal(-12f, rock.transform.position.y, 3);
        Engine.Run(0.5f);
        Assert.True(rock.transform.position.y < -12.5f);
    }

    [Fact]
    public void SpikeFallsWhenTheSpiderPassesAndIsSpentOnTheNextHit()
    {
        Engine.Reset();
        var spike = At(0f, 5f, "Spike").gameObject;
        var body = spike.AddComponent<Rigidbody2D>();
        var spikeCollider = Collider<BoxCollider2D>(spike);
        Add<SpikesFalling>(spike, "rigidbody2D", body, "gravityValue", 2f);
        var spider = Collider<BoxCollider2D>(new GameObject("Spider"), true, "Spider");
        // Before the spider passes, the spike keeps its y of 5 over half a second.
        Engine.Run(0.5f);
        Assert.Equal(5f, spike.transform.position.y);

        // The spider's touch lets the spike fall below 4 within 0.5 s. The next hit, on the
        // player, destroys it, which Unity's overloaded == on a destroyed object reports as null.
        Engine.Touch(spikeCollider, spider);
        Engine.Run(0.5f);
        Assert.True(spike.transform.position.y < 4f);
        Player(out BoxCollider2D player);
        Engine.Touch(spikeCollider, player);
        Engine.Step();
        Assert.True(spike == null);
    }

    [Fact]
    public void FlyBrickShakesClosesThenShowsItsFakeBrickAndThePrompt()
    {
        Engine.Reset();
        var panel = new GameObject("Panel");
        panel.SetActive(false);
        Add<WhitePointTutorial>(new GameObject("Tutorial"), "tutorialPanel", panel);
        var fake = new GameObject("Fake");
        fake.SetActive(false);
        var go = new GameObject("Brick");
        var skeleton = go.AddComponent<SkeletonAnimation>();
        var brickCollider = Collider<BoxCollider2D>(go, true);
        Add<FlyBrick>(go, "skeleton", skeleton, "box", brickCollider, "timeDelay", 1.5f, "brickFake", fake);
        Player(out BoxCollider2D player);
        Engine.Step();
        // The brick starts in its hide animation.
        Assert.Equal("hide", skeleton.AnimationName);

        // A player touch plays shake and close follows by 1.1 s; the fake brick and the tutorial
        // panel appear by 1.6 s, after the 1.5 s delay.
        Engine.Touch(brickCollider, player);
        Assert.Equal("shake", skeleton.AnimationName);
        Engine.Run(1.1f);
        Assert.Equal("close", skeleton.AnimationName);
        Assert.False(fake.activeSelf);
        Engine.Run(0.5f);
        Assert.True(fake.activeSelf);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void HazardHurtsOnEntryAndEachStepInsideAndAnArmedSwordOnce()
    {
        Engine.Reset();
        PlayerController player = Player(out BoxCollider2D body);
        var trap = Collider<BoxCollider2D>(new GameObject("Trap"), true);
        Add<TriggerAttackPlayer>(trap.gameObject, "dameAttack", 1);
        var sword = Collider<BoxCollider2D>(new GameObject("Sword"), true);
        Add<TriggerAttackSwordPlayer>(sword.gameObject, "checkAttack1", true);
        Engine.Step();
        // Health is read after a step so that later drops are measured from the starting value.
        int hp = player.hp;

        // Entering takes the 1 damage at once, and staying 0.1 s takes 5 more, for hp - 6.
        Engine.Touch(trap, body);
        Assert.Equal(hp - 1, player.hp);
        Engine.Run(0.1f);
        Assert.Equal(hp - 6, player.hp);
        Engine.Untouch(trap, body);
        Engine.Run(0.1f);
        // The armed sword is touched twice but is expected to hurt only once, ending at hp - 7.
        Engine.Touch(sword, body);
        Engine.Untouch(sword, body);
        Engine.Touch(sword, body);
        Assert.Equal(hp - 7, player.hp);
    }

    [Fact]
    public void TurretFiresOnlyOnScreenAndReusesItsBullet()
    {
        Engine.Reset();
        new GameObject("SceneManage").AddComponent<SceneManage>();
        Add<GameManager>(new GameObject("GameManager"), "waterAudioSource", new GameObject("Water").AddComponent<AudioSource>());
        Add<SoundManager>(new GameObject("Sound"), "clips", new AudioClip[0]);
        Add<UiController>(new GameObject("Ui"), "bullet", new GameObject("Bullet"));
        var gun = new GameObject("Gun");
        Add<GunController>(gun, "gunSke", gun.AddComponent<SkeletonAnimation>(), "posSpawnBullet", At(0f, 1f), "checkFireUnOnBecame", true);
        gun.GetComponent<GunController>().speedBullet = 18f;
        gun.GetComponent<GunController>().timeDelayShoot = 0.5f;
        // Shots are counted from logged messages naming the gun's sound effect. Fire steps at most
        // 400 frames until a new shot is logged, then returns the bullet clone found by name.
        int Shots() => Engine.Logs.Count(l => l.message.Contains(ZalnorioConstants.SFX_GL));
        GameObject Fire()
        {
            int before = Shots();
            for (int i = 0; i < 400 && Shots() == before; i++)
            {
                Engine.Step();
            }
            return GameObject.Find("Bullet(Clone)");
        }

        // The gun stays silent for 8 s while not visible and fires once it is.
        Engine.Run(8f);
        Assert.Equal(0, Shots());
        Engine.SetVisible(gun, true);
        GameObject first = Fire();
        Engine.Run(0.5f);
        // From the spawn point at y 1, 18 units per second for 0.5 s takes the bullet to y 10.
        Assert.Equal(10f, first.transform.position.y, 0);
        Engine.Run(2.6f);
        // 2.6 s later there is still only one shot, and the second shot reuses the same bullet
        // object rather than making a new one.
        Assert.Equal(1, Shots());
        GameObject second = Fire();
        Assert.Same(first, second);
        Assert.Equal(2, Shots());
    }

    [Fact]
    public void GustPushesTheFirstTargetItCatchesAndAFanLiftsThePlayer()
    {
        Engine.Reset();
        var gust = new GameObject("Gust");
        var gustBody = gust.AddComponent<Rigidbody2D>();
        gustBody.velocity = new Vector2(5f, 0f);
        // The target mask is layer 8 only (1 << 8 = 256); the player stays on the default layer 0,
        // so its touch leaves checkAttack false.
        var wind = Add<WindEff>(gust, "myBody", gustBody, "m_WhatIsTarget", (LayerMask)(1 << 8));
        var gustCollider = Collider<BoxCollider2D>(gust, true);
        var target = Collider<BoxCollider2D>(new GameObject("Target"));
        target.gameObject.layer = 8;
        var targetBody = target.gameObject.AddComponent<Rigidbody2D>();
        var fan = Collider<BoxCollider2D>(new GameObject("Fan"), true);
        fan.gameObject.AddComponent<jetFan>();
        Player(out BoxCollider2D player);
        var playerBody = player.gameObject.AddComponent<Rigidbody2D>();
        playerBody.velocity = new Vector2(0f, -5f);
        Engine.Step();

        Engine.Touch(gustCollider, player);
        Assert.False(wind.checkAttack);
        // The first caught target takes the gust's velocity, 5 along x.
        Engine.Touch(gustCollider, target);
        Assert.True(wind.checkAttack);
        Assert.Equal(5f, targetBody.velocity.x, 1);
        // The fan first stops the player's fall at velocity y 0, then lifts it above 5 within half
        // a second.
        Engine.Touch(fan, player);
        Assert.Equal(0f, playerBody.velocity.y);
        Engine.Run(0.5f);
        Assert.True(playerBody.velocity.y > 5f);
    }

    /// <summary>
    /// Each call makes its own camera with ProCamera2D and returns the cinematics component added
    /// to it.
    /// </summary>
    private static ProCamera2DCinematics Cinematics()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<ProCamera2D>();
        return camera.AddComponent<ProCamera2DCinematics>();
    }

    [Fact]
    public void RopeMovesOnlyOnceEveryButtonIsPressedAfterTheCinematic()
    {
        Engine.Reset();
        var parent = new GameObject("Level").transform;
        Transform rope = At(0f, 0f, "Rope");
        Transform end = At(0f, -3f, "End");
        rope.SetParent(parent);
        end.SetParent(parent);
        // With numberButton at 2, the rope is expected to move only once both buttons are pressed.
        var platform = Add<PlatformMoveItem>(new GameObject("Platform"), "ropeMove", rope, "posStart", At(0f, 0f), "posEnd", end, "numberButton", 2);
        Animator Button(out BoxCollider2D collider)
        {
            var go = new GameObject("Button");
            collider = Collider<BoxCollider2D>(go, true);
            var animator = go.AddComponent<Animator>();
            Add<PushButton>(go, "animator", animator, "platform", platform, "camera2DCinematics", Cinematics());
            return animator;
        }
        Animator first = Button(out BoxCollider2D firstButton);
        Button(out BoxCollider2D secondButton);
        Player(out BoxCollider2D player);
        Engine.Step();

        // The first press plays pass and freezes the game for the cinematic. After 2.6 s the game
        // is unfrozen and the rope is still at 0; leaving the button plays down.
        Engine.Touch(firstButton, player);
        Assert.True(first.GetCurrentAnimatorStateInfo(0).IsName("pass"));
        Assert.True(GameHandler.IsFreezeGame);
        Engine.Run(2.6f);
        Assert.Equal(0f, rope.position.y);
        Assert.False(GameHandler.IsFreezeGame);
        Engine.Untouch(firstButton, player);
        Assert.True(first.GetCurrentAnimatorStateInfo(0).IsName("down"));
        // The second press moves the rope to the end point at y -3.
        Engine.Touch(secondButton, player);
        Engine.Run(2.6f);
        Assert.Equal(-3f, rope.position.y, 3);
    }

    [Fact]
    public void PressedButtonDropsTheCrusherThenBothGoBackAndItCanBePressedAgain()
    {
        Engine.Reset();
        var crusher = At(0f, 5f, "Crusher").gameObject;
        new GameObject("Chain").transform.SetParent(crusher.transform);
        var item = Add<TrucklePushButtonItemController>(crusher, "posGround", At(0f, 1f));
        var go = new GameObject("PushButton");
        var collider = Collider<BoxCollider2D>(go, true);
        Transform button = At(3f, 0.5f, "Button");
        var push = Add<PushButtonTruckleController>(go, "trucklePushButtonItemController", item, "myCollider", collider, "buttonObject", button.gameObject,
            "posMove1", At(3f, 0f), "posMove2", At(3f, 0.5f));
        push.timeMove = 0.5f;
        Player(out BoxCollider2D player);
        Engine.Step();

        // A press disables the button collider and sinks the button to posMove1 at once. By 0.6 s
        // the crusher is at the ground point, y 1. By 1.4 s both are back, the crusher at 5 and
        // the button at 0.5, with the collider enabled for another press.
        Engine.Touch(collider, player);
        Assert.False(collider.enabled);
        Assert.Equal(0f, button.position.y);
        Engine.Run(0.6f);
        Assert.Equal(1f, crusher.transform.position.y, 2);
        Engine.Run(0.8f);
        Assert.Equal(5f, crusher.transform.position.y, 2);
        Assert.Equal(0.5f, button.position.y, 2);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void PulledLeverCutsItsRopeAndHoldsTheGameForTheCinematic()
    {
        Engine.Reset();
        var rope = new GameObject("Rope");
        var lever = new GameObject("Lever");
        var leverCollider = Collider<BoxCollider2D>(lever);
        var can = Add<gatCan>(lever, "proCamera2DCinematics", Cinematics(), "Rope", rope, "pos1", At(0f, 0f), "pos2", At(1f, 0f));
        can.speedMove = 2f;
        Player(out BoxCollider2D player);
        Engine.Step();

        // Moving 1 unit at 2 per second, the lever is halfway, at 0.5, after 0.25 s. The rope is
        // destroyed by 0.55 s, and the game stays frozen for the cinematic until 2 s later, with
        // the lever at 1.
        Engine.Touch(leverCollider, player);
        Engine.Run(0.25f);
        Assert.Equal(0.5f, lever.transform.position.x, 1);
        Assert.False(rope == null);
        Engine.Run(0.3f);
        Assert.True(rope == null);
        Assert.True(GameHandler.IsFreezeGame);
        Engine.Run(2f);
        Assert.False(GameHandler.IsFreezeGame);
        Assert.Equal(1f, lever.transform.position.x);
    }

    [Fact]
    public void IceVanishesUnderThePlayerAndFrozenThingsStopUnderGrowingSnow()
    {
        Engine.Reset();
        var ice = new GameObject("Ice");
        var iceCollider = Collider<BoxCollider2D>(ice);
        var iceAnimator = ice.AddComponent<Animator>();
        ice.AddComponent<iceBienMat>();
        var snow = new GameObject("Snow");
        var frozen = Add<dongBang>(new GameObject("Frozen"), "snow", snow, "snowScaleMax", 2f);
        var frozenBody = frozen.gameObject.AddComponent<Rigidbody2D>();
        Player(out BoxCollider2D player);
        Engine.Step();

        // The player's touch sets bienMat within 0.1 s, and the ice is turned off by 1.1 s.
        Engine.Touch(iceCollider, player);
        Engine.Run(0.1f);
        Assert.True(iceAnimator.GetBool("bienMat"));
        Assert.True(ice.activeSelf);
        Engine.Run(1f);
        Assert.False(ice.activeSelf);
        // The snow keeps scale 0 until Freeze(true); one second later it is at its maximum of 2
        // and the frozen body has every constraint on.
        Assert.Equal(0f, snow.transform.localScale.x);
        frozen.Freeze(true);
        Engine.Run(1f);
        Assert.InRange(snow.transform.localScale.x, 2f, 2.1f);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, frozenBody.constraints);
    }

    [Fact]
    public void ThrowerThrowsSnowThatGrowsTheSnowball()
    {
        Engine.Reset();
        var ball = new GameObject("Ball");
        Collider<CircleCollider2D>(ball, true, "ball");
        var thrower = Add<nemTuyet>(new GameObject("Thrower"), "snow", ball, "snowBall1", At(2f, 3f));
        var snowball = new GameObject("Snowball");
        var snowballCollider = Collider<CircleCollider2D>(snowball);
        snowball.AddComponent<Rigidbody2D>();
        var grow = snowball.AddComponent<snowBall>();

        // By 0.6 s one thrown ball clone is at snowBall1, (2, 3).
        Engine.Run(0.6f);
        GameObject thrown = GameObject.Find("Ball(Clone)");
        Assert.Equal(new Vector3(2f, 3f, 0f), thrown.transform.position);
        // One hit grows the snowball's index by 0.2 and its radius to 0.505; after 2 s more a
        // second clone has been thrown.
        Engine.Touch(snowballCollider, thrown.GetComponent<CircleCollider2D>());
        Assert.Equal(0.2f, grow.index, 3);
        Assert.Equal(0.505f, snowballCollider.radius, 4);
        Engine.Run(2f);
        Assert.Equal(2, Object.FindObjectsOfType<CircleCollider2D>().Count(c => c.name == "Ball(Clone)"));
    }

    [Fact]
    public void ChainShowsAndTurnsSolidOnlyWhenRaisedAndRopeLinesFollowTheRope()
    {
        Engine.Reset();
        var chain = new GameObject("Chain");
        var chainRenderer = chain.AddComponent<SpriteRenderer>();
        var chainCollider = Collider<CapsuleCollider2D>(chain);
        var links = chain.AddComponent<xich>();
        var drawing = new GameObject("Lines");
        var line = drawing.AddComponent<LineRenderer>();
        var line2 = new GameObject("Lines2").AddComponent<LineRenderer>();
        line.positionCount = 6;
        line2.positionCount = 6;
        Transform rope = At(1f, 2f, "Rope");
        Add<tia2>(drawing, "lr2", line2, "Rope", rope.gameObject, "Rope2", At(3f, 2f).gameObject, "Rope3", new GameObject("Rope3"),
            "pos1", At(0f, 0f), "pos2", At(1f, 0f), "pos3", At(2f, 0f), "pos4", At(3f, 0f),
            "posR1", At(0f, 0f), "posR2", At(0f, 0f), "posR3", At(0f, 0f), "posR4", At(0f, 0f), "posR5", At(0f, 0f), "posR6", At(0f, 0f));

        // While the chain is lowered, its renderer and collider are off; raising it and moving the
        // rope to (1, 5) turns both on.
        Engine.Step();
        Assert.False(chainRenderer.enabled || chainCollider.enabled);
        links.xichlen = true;
        rope.position = new Vector3(1f, 5f, 0f);
        Engine.Step();
        Assert.True(chainRenderer.enabled && chainCollider.enabled);
        // The first line's point 1 and the second line's point 0 follow the rope, while the first
        // line's point 4 follows Rope2 at (3, 2).
        Assert.Equal(new Vector3(1f, 5f, 0f), line.GetPosition(1));
        Assert.Equal(new Vector3(1f, 5f, 0f), line2.GetPosition(0));
        Assert.Equal(new Vector3(3f, 2f, 0f), line.GetPosition(4));
    }

    [Fact]
    public void SecretAreaFadesWhileTheSpiderIsInside()
    {
        Engine.Reset();
        var area = new GameObject("Secret");
        var terrain = area.AddComponent<Ferr2DT_PathTerrain>();
        var zone = Collider<BoxCollider2D>(area, true);
        // minA of 60 on the 0 to 255 scale gives alpha 60/255, about 0.235.
        Add<SecretTerrain>(area, "ferr2DT_PathTerrain", terrain, "minA", 60);
        var spider = Collider<BoxCollider2D>(new GameObject("Spider"), false, "Spider");
        Engine.Step();

        Engine.Touch(zone, spider);
        Engine.Run(0.25f);
        Assert.Equal(60f / 255f, terrain.vertexColor.a, 3);
        // After the spider leaves, one step brings alpha part way back and 0.25 s brings it to the
        // full 1.
        Engine.Untouch(zone, spider);
        Engine.Step();
        Assert.InRange(terrain.vertexColor.a, 0.25f, 0.99f);
        Engine.Run(0.25f);
        Assert.Equal(1f, terrain.vertexColor.a);
    }

    [Fact]
    public void PlatformCarriesThePlayerAndALitRopeGoesToItsOtherPoint()
    {
        Engine.Reset();
        var platform = Collider<BoxCollider2D>(new GameObject("Platform"));
        platform.gameObject.AddComponent<PlatformMove>();
        PlayerController player = Player(out BoxCollider2D body);
        // The flipped x scale is checked to survive the player being carried and released.
        player.transform.localScale = new Vector3(-1f, 1f, 1f);
        var lamp = new GameObject("Lamp");
        var light = lamp.AddComponent<SpriteRenderer>();
        Sprite on = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
        Transform rope = At(0f, 0f, "Rope");
        var mover = Add<RopeMove>(lamp, "Rope", rope.gameObject, "pos1", At(0f, 0f), "pos2", At(0f, -3f), "lightActive", on);

        // While touched, the player follows the platform to x 2; on leaving it has no parent
        // again.
        Engine.Touch(platform, body);
        platform.transform.position = new Vector3(2f, 0f, 0f);
        Assert.Equal(2f, player.transform.position.x);
        Engine.Untouch(platform, body);
        Assert.Null(player.transform.parent);
        Assert.Equal(-1f, player.transform.localScale.x);
        // Moving from y 0 to -3, the rope is at -1.5, halfway, after 0.5 s, and the lamp shows the
        // lit sprite.
        mover.move = true;
        Engine.Run(0.5f);
        Assert.Equal(-1.5f, rope.position.y, 1);
        Assert.Same(on, light.sprite);
    }
}
