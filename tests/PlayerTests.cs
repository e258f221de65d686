/*
 * Runs the player characters through whole-scene play tests. Each test resets the Engine, builds a
 * level out of bare GameObjects and fills private fields with Fields.Set. It then advances frames
 * and simulated time while feeding keys, axes and collider contacts, and checks velocities,
 * positions, flags and the Spine animation on track 0. PlayerTests covers the Fire player with its
 * pet, HUD, doors, items and tutorial pieces; IcePlayerTests covers the Ice player with its
 * joystick, boss, table and box. Pet must be built before Level, which hands it to the player, and
 * Hud comes after Level.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// The Fire player under test, set by Level and read by every PlayerTests test.
    /// </summary>
    private FireController fire;
    private PlayerAnimationController anim;
    private Rigidbody2D body;
    private Collider2D bodyCollider;
    /// <summary>
    /// The trigger circle on the player's GroundCheck child; touching it against ground is how a
    /// test puts the player on the ground (see Land).
    /// </summary>
    private Collider2D groundCheck;
    private Collider2D ground;
    private Collider2D sword;
    /// <summary>
    /// Names of every animation started on the player's skeleton since Level ran, so a test can see
    /// an animation even after another has replaced it.
    /// </summary>
    private List<string> played;

    /// <summary>The level as a scene holds it: the central objects, the ground and the player
    /// with its animation, ground check, magnet, hand, box detector and pet spot.</summary>
    private void Level(PetsMove pet = null, GameObject doorStart = null, int skill = 0)
    {
        // The central objects are created before the player, which is built inactive and only
        // switched on at the end.
        var app = new GameObject("App").AddComponent<AppController>();
        app.constData = ScriptableObject.CreateInstance<ConstData>();
        // The skin entry's unlockID is "fire", and the skill list holds "none" at index 0 and
        // "skill_fire" at index 1, so the skill argument picks one of these two by index.
        app.constData.listSkinPlayer.Add(new ConstData.SkinPlayer { unlockID = "fire" });
        app.constData.listSkillSO.Add(new ConstData.SkillItem { ItemId = "none" });
        app.constData.listSkillSO.Add(new ConstData.SkillItem { ItemId = "skill_fire" });
        new GameObject("SceneManage").AddComponent<SceneManage>().currentSkillPlayer = skill;
        new GameObject("Game").AddComponent<GameController>();
        new GameObject("UI").AddComponent<UIController>();
        Fields.Set(new GameObject("Sound").AddComponent<SoundManager>(), "clips", new AudioClip[0]);
        // useMagnet is static, so it is set back to 0 here or a magnet from an earlier test would
        // still count.
        GamePlayCanvasController.useMagnet = 0;
        var groundObject = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground"), tag = "Ground" };
        ground = groundObject.AddComponent<BoxCollider2D>();

        var go = new GameObject("Fire") { tag = "Player" };
        // The player stays inactive while its components are added and its fields set; Unity calls
        // Awake and OnEnable only when the object is switched on, so they see the finished wiring.
        go.SetActive(false);
        body = go.AddComponent<Rigidbody2D>();
        // With gravity off, vertical velocity only changes through jumps, hits, landings and
        // direct sets, which lets the tests compare exact numbers such as 8 after a jump.
        body.gravityScale = 0f;
        bodyCollider = go.AddComponent<BoxCollider2D>();
        anim = go.AddComponent<PlayerAnimationController>();
        anim.playerSkeleton = go.AddComponent<SkeletonAnimation>();
        fire = go.AddComponent<FireController>();
        fire.playerAnimationControl = anim;
        Fields.Set(fire, "col", bodyCollider);
        Fields.Set(fire, "m_Rigidbody2D", body);
        Fields.Set(fire, "meshRenderer", go.AddComponent<MeshRenderer>());
        fire.Magnet = new GameObject("Magnet");
        fire.Magnet.transform.SetParent(go.transform);
        fire.Magnet.SetActive(false);
        Fields.Set(fire, "handObject", new GameObject("Hand"));
        var detector = new GameObject("BoxDetector").AddComponent<TargetBoxDetech>();
        detector.transform.SetParent(go.transform);
        Fields.Set(fire, "targetBoxDetech", detector);
        // pushOffset and whatIsObstaclePush are what ObstacleInFrontSwitchesToPush relies on: a
        // box on the Obstacle layer within reach in front of the player.
        Fields.Set(fire, "pushOffset", 1f);
        Fields.Set(fire, "whatIsObstaclePush", (LayerMask)LayerMask.GetMask("Obstacle"));
        // The sword is a child collider that starts hidden; the attack tests check that it comes
        // out on an attack and is put away afterwards.
        var swordObject = new GameObject("Sword") { layer = 12, tag = TagName.Item };
        swordObject.transform.SetParent(go.transform);
        sword = swordObject.AddComponent<BoxCollider2D>();
        Fields.Set(fire, "sword", swordObject.AddComponent<StopBulletCtr>());
        swordObject.SetActive(false);
        // With hitForce (5, 5) and an enemy at +x, the hit test expects velocity (-5, 5): thrown
        // up and away from the enemy.
        fire.hitForce = new Vector2(5f, 5f);
        fire.posPet = new GameObject("PosPet").transform;
        fire.posPet.SetParent(go.transform);
        // PosPet sits one unit behind and one above the player; the pet follows this point, not
        // the player itself.
        fire.posPet.localPosition = new Vector3(-1f, 1f, 0f);
        fire.doorStart = doorStart;
        Fields.Set(fire, "pet", pet);
        // The pet is linked both ways: the player holds it in its pet field and the pet holds the
        // player.
        if (pet != null)
        {
            pet.player = fire;
        }
        var check = new GameObject("GroundCheck");
        check.transform.SetParent(go.transform);
        groundCheck = check.AddComponent<CircleCollider2D>();
        groundCheck.isTrigger = true;
        // CheckGroundPlayer reports ground contact to the FireController; its mask is the Ground
        // layer, matching the Ground object built above.
        var checkGround = check.AddComponent<CheckGroundPlayer>();
        Fields.Set(checkGround, "fireController", fire);
        Fields.Set(checkGround, "m_WhatIsGround", (LayerMask)LayerMask.GetMask("Ground"));
        go.SetActive(true);
        played = new List<string>();
        // Hooked before the first step so the animation chosen at start-up is recorded too.
        anim.playerSkeleton.AnimationState.Start += entry => played.Add(entry.Animation.Name);
        // One frame passes so the player's start-up runs before the test acts.
        Engine.Step();
    }

    /// <summary>The level's game manager and HUD, with the revive panel hidden.</summary>
    private static GameObject Hud()
    {
        // The HUD object is also built inactive, so GamePlayCanvasController wakes up with its
        // panels set.
        var hud = new GameObject("HUD");
        hud.SetActive(false);
        // The GameManager is created here because the death and revive tests read
        // GameManager.instance.gameState.
        Fields.Set(new GameObject("GameManager").AddComponent<GameManager>(), "waterAudioSource", hud.AddComponent<AudioSource>());
        var canvas = hud.AddComponent<GamePlayCanvasController>();
        Fields.Set(canvas, "gamePanel", hud.AddComponent<RectTransform>());
        Fields.Set(canvas, "magnetRect", new GameObject("MagnetSlot").AddComponent<RectTransform>());
        Fields.Set(canvas, "timeMagnet", new GameObject("MagnetTime").AddComponent<TMPro.TextMeshProUGUI>());
        var revivePanel = new GameObject("RevivePanel");
        // The revive panel starts hidden; it is returned so tests can watch it appear after a
        // death and close after a revive.
        revivePanel.SetActive(false);
        Fields.Set(canvas, "revivePanelObject", revivePanel);
        hud.SetActive(true);
        return revivePanel;
    }

    /// <summary>
    /// The name of the animation now on track 0 of the player's skeleton; the tests compare it with
    /// CharacterState names.
    /// </summary>
    private string Playing => anim.playerSkeleton.AnimationState.GetCurrent(0).Animation.Name;

    /// <summary>A key pressed for one frame.</summary>
    private static void Tap(KeyCode key)
    {
        // Press, one Step, then Release, so the key counts as down for exactly one frame and a
        // held key cannot trigger a second action.
        Engine.Press(key);
        Engine.Step();
        Engine.Release(key);
    }

    private void Land()
    {
        // Grounds the player by making its ground-check trigger touch the Ground collider; Untouch
        // with the same pair lifts it off.
        Engine.Touch(groundCheck, ground);
    }

    private PetsMove Pet()
    {
        var go = new GameObject("Pet");
        // The pet is inactive while its fields are set, then activated so its start-up sees them.
        go.SetActive(false);
        var pet = go.AddComponent<PetsMove>();
        pet.speed = 10f;
        // With a 0.2 s follow delay, PetFollows expects the pet still at its start after 0.1 s and
        // moving after 0.6 s.
        Fields.Set(pet, "timeDelayFollowToPlayer", 0.2f);
        // distance 1 is how close to PosPet the pet ends up, matching the final check in
        // PetFollows.
        Fields.Set(pet, "distance", 1f);
        Fields.Set(pet, "petMagnet", new GameObject("PetMagnet"));
        Fields.Set(pet, "bodyMesh", go.AddComponent<MeshRenderer>());
        go.SetActive(true);
        return pet;
    }

    [Fact]
    public void RunMovesAtRunSpeedWithSmoothingTurnsAndPlaysRunThenIdle()
    {
        Engine.Reset();
        Level();
        Land();
        Engine.SetAxis("Horizontal", -1f);
        // After only 0.05 s the smoothing has not reached full speed, so the velocity is somewhere
        // between -3.9 and -0.1 rather than at -4.
        Engine.Run(0.05f);
        Assert.InRange(body.velocity.x, -3.9f, -0.1f);
        Engine.Run(0.5f);
        // runSpeed 20 a second of input, times the fixed step and 10: 4 units a second.
        Assert.Equal(-4f, body.velocity.x, 1);
        // A negative x scale means the player turned to face left with the input.
        Assert.True(fire.transform.localScale.x < 0f);
        Assert.Equal(CharacterState.Run, Playing);

        Engine.SetAxis("Horizontal", 0f);
        // With the axis back at zero the smoothing brings the velocity down to 0 within half a
        // second and the Idle animation returns.
        Engine.Run(0.5f);
        Assert.Equal(0f, body.velocity.x, 1);
        Assert.Equal(CharacterState.Idle, Playing);
    }

    [Fact]
    public void GroundedPlayerJumpsThenDoubleJumpsOnceActive()
    {
        Engine.Reset();
        Level();
        // The player has not landed yet, so this jump must do nothing and the vertical velocity
        // stays at 0.
        Tap(KeyCode.Space);
        Engine.Run(0.1f);
        Assert.Equal(0f, body.velocity.y);

        Land();
        Tap(KeyCode.Space);
        Engine.Run(0.05f);
        // A 400 force over one 0.02 s step.
        Assert.Equal(8f, body.velocity.y, 3);
        Assert.Equal(CharacterState.JumpUp, Playing);
        // Leaving the ground so the next presses happen in the air.
        Engine.Untouch(groundCheck, ground);

        // In the air, before double jump is switched on, a press changes nothing: the velocity is
        // still the 8 from the first jump.
        Tap(KeyCode.Space);
        Engine.Run(0.05f);
        Assert.Equal(8f, body.velocity.y, 3);
        fire.SetActiveDoubleJump();
        // The velocity is set to -3 first so the double jump shows as a change from -3 to 8.
        body.velocity = new Vector2(0f, -3f);
        Tap(KeyCode.Space);
        Engine.Run(0.05f);
        Assert.Equal(8f, body.velocity.y, 3);
        Assert.Equal(CharacterState.JumpUp2, Playing);
        // A second press in the same stay in the air leaves the -3 in place: the double jump is
        // used once until the player lands.
        body.velocity = new Vector2(0f, -3f);
        Tap(KeyCode.Space);
        Engine.Run(0.05f);
        Assert.Equal(-3f, body.velocity.y, 3);
    }

    [Fact]
    public void JumpingIntoAQuestionBlockFromBelowBreaksIt()
    {
        Engine.Reset();
        Level();
        var blockObject = new GameObject("Block");
        blockObject.SetActive(false);
        // The block sits 1.7 above the player, so the jump takes more than 0.05 s but no more than
        // 0.1 s to reach it.
        blockObject.transform.position = new Vector3(0f, 1.7f, 0f);
        blockObject.AddComponent<BoxCollider2D>();
        var block = blockObject.AddComponent<QuestionBlockItemController>();
        Fields.Set(block, "spriteRenderer", blockObject.AddComponent<SpriteRenderer>());
        blockObject.SetActive(true);
        Land();
        Tap(KeyCode.Space);
        Engine.Run(0.05f);
        Assert.False(block.isBroke);
        Engine.Run(0.05f);
        Assert.True(block.isBroke);
    }

    [Fact]
    public void LongFallLandsWithTheJumpDownAndSpringLaunches()
    {
        Engine.Reset();
        Level();
        // jumpDownAnimDuration is shortened to 0.2 s, which is how long the test then expects the
        // landed player to be held still.
        anim.jumpDownAnimDuration = 0.2f;
        Land();
        Engine.Untouch(groundCheck, ground);
        body.velocity = new Vector2(0f, -5f);
        // Half a second of falling at -5 is enough for the JumpDown animation to be playing.
        Engine.Run(0.5f);
        Assert.Equal(CharacterState.JumpDown, Playing);
        Engine.Run(0.7f);
        Land();
        Engine.Run(0.05f);
        // On landing after the long fall the player is stopped and held: velocity zero and canMove
        // false for the jump-down duration.
        Assert.False(fire.canMove);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.Equal(CharacterState.JumpDown, Playing);
        Engine.Run(0.2f);
        Assert.True(fire.canMove);

        // With the default Rigidbody2D mass of 1 and a 0.02 s step, a force of 1000 gives 1000 ×
        // 0.02 / 1 = 20 units a second upward.
        fire.JumpWithSpring(1000f);
        Engine.Step();
        Assert.Equal(20f, body.velocity.y, 3);
        Assert.True(fire.isJumpWithSpring);
    }

    [Fact]
    public void SwordComboGoesOnWithinItsTimeAndTheAirAttackStrikesDown()
    {
        Engine.Reset();
        Level();
        Land();
        Tap(KeyCode.J);
        Assert.Equal(CharacterState.PlayerAttack[0], Playing);
        // Half a second after the first swing is within the combo time, so the second tap plays
        // the next attack, PlayerAttack[1].
        Engine.Run(0.5f);
        Tap(KeyCode.J);
        Assert.Equal(CharacterState.PlayerAttack[1], Playing);
        // After 1.5 s the combo has lapsed and the next tap starts over at PlayerAttack[0].
        Engine.Run(1.5f);
        Tap(KeyCode.J);
        Assert.Equal(CharacterState.PlayerAttack[0], Playing);

        Engine.Run(0.5f);
        Engine.Untouch(groundCheck, ground);
        // An attack in the air plays Jump_Attack and drives the player down at 16 units a second;
        // played is checked because Jump_Attack may already have been replaced.
        Tap(KeyCode.J);
        Assert.Contains(CharacterState.Jump_Attack, played);
        Assert.Equal(-16f, body.velocity.y, 3);
    }

    [Fact]
    public void SwordAttackHurtsTheEnemyAndTheBossItTouches()
    {
        Engine.Reset();
        Level();
        Land();
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.SetActive(false);
        // The enemy starts with 3 health, so one sword touch should leave 2.
        Fields.Set(enemy.AddComponent<EnemyHpCtr>(), "hp", 3);
        var skeleton = enemy.AddComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        var txt = new GameObject("TxtPosAll").transform;
        txt.SetParent(enemy.transform);
        new GameObject("TxtPos").transform.SetParent(txt);
        var e3 = enemy.AddComponent<E3Controllor>();
        // The enemy's attack delays are set to 100 s so it does not attack during the test.
        e3.timeDelayAttack = e3.timeDelayAttackStart = 100f;
        Fields.Set(e3, "skeleton", skeleton);
        Fields.Set(e3, "transEnd", enemy.transform);
        Collider2D enemyBody = enemy.AddComponent<BoxCollider2D>();
        enemy.SetActive(true);

        Assert.False(sword.gameObject.activeSelf);
        Tap(KeyCode.J);
        Assert.True(sword.gameObject.activeSelf);
        Engine.Touch(sword, enemyBody);
        Assert.Equal(2, enemy.GetComponent<EnemyHpCtr>().Hp);

        new GameObject("World").AddComponent<WorldGameController>();
        // The melee item's attack of 30 is the damage the boss takes from the sword.
        new GameObject("Data").AddComponent<DataManager>().playerData.itemMelee.attack = 30;
        var bossObject = new GameObject("Boss");
        bossObject.SetActive(false);
        var boss = bossObject.AddComponent<Boss_03>();
        var bossSkeleton = bossObject.AddComponent<SkeletonAnimation>();
        bossSkeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        // The boss's skeleton data gets an Idle animation, named again in anim_Idle, so the boss
        // has an animation to play.
        bossSkeleton.skeletonDataAsset.GetSkeletonData(false).Animations.Add(new Spine.Animation("Idle", 1f));
        Fields.Set(boss, "skeletonAnimation", bossSkeleton);
        Fields.Set(boss, "anim_Idle", "Idle");
        Fields.Set(boss, "bossHeath", 100f);
        var bar = new GameObject("Bar").AddComponent<RectTransform>();
        // The health bar is 100 wide for 100 health, so after a 30 hit its width should be 100 ×
        // (100 − 30) / 100 = 70.
        bar.sizeDelta = new Vector2(100f, 10f);
        Fields.Set(boss, "heathValue", bar);
        bossObject.SetActive(true);
        // A short wait lets the first attack end, so the next tap starts a new swing with the
        // sword out.
        Engine.Run(0.1f);
        Tap(KeyCode.J);
        Assert.True(sword.gameObject.activeSelf);
        Engine.Touch(sword, boss.gameObject.AddComponent<BoxCollider2D>());
        Assert.Equal(70f, bar.sizeDelta.x, 3);
    }

    [Fact]
    public void SkillTheLevelGaveIsEquippedAtTheStart()
    {
        Engine.Reset();
        // Skill index 1 picks the second skill entry, so the player's skin is expected to be
        // "skill_fire".
        Level(null, null, 1);
        Assert.Equal("skill_fire", anim.playerSkeleton.Skeleton.Skin.Name);
    }

    [Fact]
    public void ObstacleInFrontSwitchesToPush()
    {
        Engine.Reset();
        Level();
        Land();
        var box = new GameObject("Box") { layer = LayerMask.NameToLayer("Obstacle") };
        box.AddComponent<BoxCollider2D>();
        // The box sits 1.2 units to the right, inside the push reach of an offset of 1 past the
        // player's collider.
        box.transform.position = new Vector3(1.2f, 0f, 0f);
        Engine.SetAxis("Horizontal", 1f);
        Engine.Run(0.2f);
        Assert.True(fire.isObstaclePush);
        Assert.Equal(CharacterState.Push, Playing);

        // Turning away from the box ends pushing.
        Engine.SetAxis("Horizontal", -1f);
        Engine.Run(0.2f);
        Assert.False(fire.isObstaclePush);
    }

    [Fact]
    public void HitCostsHealthKnocksBackProtectsAndTheLastOneKills()
    {
        Engine.Reset();
        Level();
        GameObject revivePanel = Hud();
        var enemy = new GameObject("Enemy").transform;
        enemy.position = new Vector3(2f, 0f, 0f);
        // The player starts with 4 health; one hit of 1 from an enemy at x = 2 leaves 3 and throws
        // the player to the left.
        fire.TakeTheHit(1, enemy);
        Assert.Equal(3, fire.numberHeath);
        Assert.Equal(new Vector2(-5f, 5f), body.velocity);
        // A second hit straight away costs nothing: the player is protected for a while after
        // being hit.
        fire.TakeTheHit(1, enemy);
        Assert.Equal(3, fire.numberHeath);
        // After 2.2 s the protection is over and the player is back on the Player layer.
        Engine.Run(2.2f);
        Assert.Equal(LayerMask.NameToLayer("Player"), fire.gameObject.layer);

        // An attack is started just before the killing hit so the test can check later that dying
        // ended it.
        Tap(KeyCode.J);
        fire.TakeTheHit(3, enemy);
        Assert.True(fire.isDead);
        Assert.Equal(CharacterState.Die, Playing);
        // The revive panel is not shown at once; it appears after the short death sequence, about
        // a second later.
        Assert.False(revivePanel.activeSelf);
        Engine.Run(1.1f);
        Assert.False(fire.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(GameState.Fail, GameManager.instance.gameState);
        Assert.True(revivePanel.activeSelf);

        // Reviving restores all 4 health and shows the player again, but movement is held for a
        // short time.
        fire.Revive();
        Assert.False(fire.isDead);
        Assert.Equal(4, fire.numberHeath);
        Assert.True(fire.GetComponent<MeshRenderer>().enabled);
        Assert.False(fire.canMove);
        Engine.Run(0.7f);
        Assert.True(fire.canMove);
        // The death ended the attack it cut short: the sword is in, and the next one plays.
        Assert.False(sword.gameObject.activeSelf);
        Tap(KeyCode.J);
        Assert.True(sword.gameObject.activeSelf);
    }

    [Fact]
    public void PetRevivesTheDeadPlayerOnceAndIsUsedUp()
    {
        Engine.Reset();
        PetsMove pet = Pet();
        Level(pet);
        GameObject revivePanel = Hud();
        var enemy = new GameObject("Enemy").transform;
        // A hit of 4 from 4 health kills the player; with a pet linked, the pet revives them
        // within 2 s and the revive panel never opens.
        fire.TakeTheHit(4, enemy);
        Engine.Run(2f);
        Assert.False(fire.isDead);
        Assert.Equal(4, fire.numberHeath);
        // The pet is switched off after the revive, so it can save the player only once.
        Assert.False(pet.gameObject.activeSelf);
        Assert.True(fire.GetComponent<MeshRenderer>().enabled);
        Assert.False(revivePanel.activeSelf);
    }

    [Fact]
    public void PlayerWalksOutOfTheStartDoorAndWinsAtTheExitDoor()
    {
        Engine.Reset();
        var doorStart = new GameObject("DoorStart");
        // The start door is at x = 5; the player starts inside it and walks out over about 2 s to
        // x = 7, two units past the door.
        doorStart.transform.position = new Vector3(5f, 0f, 0f);
        Level(null, doorStart);
        Assert.False(fire.canMove);
        Assert.Equal(CharacterState.Doors[0], Playing);
        Engine.Run(2.1f);
        Assert.True(fire.canMove);
        Assert.Equal(7f, fire.transform.position.x, 3);

        var door = new GameObject("Door") { tag = "Door" };
        door.transform.position = new Vector3(9f, 0f, 0f);
        // Touching a Door-tagged collider stops the player, plays the exit door animation, moves
        // them to the door's x = 9 and then plays Win.
        Engine.Touch(bodyCollider, door.AddComponent<BoxCollider2D>());
        Assert.False(fire.canMove);
        Assert.Equal(CharacterState.Doors[1], Playing);
        Engine.Run(1.6f);
        Assert.Equal(9f, fire.transform.position.x, 3);
        Assert.Equal(CharacterState.Win, Playing);
    }

    [Fact]
    public void MagnetPickedUpIsOnWhileInUse()
    {
        Engine.Reset();
        Level();
        Hud();
        // Touching the magnet item hides it at once; the magnet on the player comes on a little
        // later, by 0.6 s.
        var item = new GameObject("Magnet item") { tag = "MagnetCreamPrefabTag" };
        Engine.Touch(bodyCollider, item.AddComponent<CircleCollider2D>());
        Assert.False(item.activeSelf);
        Engine.Run(0.6f);
        Assert.True(fire.Magnet.activeSelf);

        // The power-up's 15 s, counted by the HUD in ticks of 0.1 s that each wait a frame too.
        Engine.Run(14.5f);
        Assert.True(fire.Magnet.activeSelf);
        // After 0.6 + 14.5 + 4 = 19.1 s in all, the magnet has run out and is off again.
        Engine.Run(4f);
        Assert.False(fire.Magnet.activeSelf);
    }

    [Fact]
    public void PetFollowsAfterItsDelayFlipsWandersAndGoesIntoTheDoor()
    {
        Engine.Reset();
        PetsMove pet = Pet();
        pet.transform.position = new Vector3(-6f, 1f, 0f);
        // The pet starts at x = -6 facing left (x scale -1), so the test can see it turn when it
        // moves right toward the player.
        pet.transform.localScale = new Vector3(-1f, 1f, 1f);
        Level(pet);
        // The start position is set again after Level so the follow checks start from x = -6.
        pet.transform.position = new Vector3(-6f, 1f, 0f);
        Engine.Run(0.1f);
        Assert.Equal(-6f, pet.transform.position.x, 3);
        Engine.Run(0.5f);
        Assert.True(pet.transform.position.x > -6f);
        Assert.True(pet.transform.localScale.x > 0f);
        Engine.Run(1f);
        Assert.True(Vector2.Distance(pet.transform.position, fire.posPet.position) <= 1f);

        // In random mode the pet moves on its own, so within 0.1 s its position has changed.
        pet.SetPetMoveRandom(true);
        Vector3 before = pet.transform.position;
        Engine.Run(0.1f);
        Assert.NotEqual(before, pet.transform.position);

        // Sent to the door, the pet is switched off within 1.1 s.
        pet.SetPetMoveDoor();
        Engine.Run(1.1f);
        Assert.False(pet.gameObject.activeSelf);
    }

    [Fact]
    public void EggTouchedByThePlayerCracksAndItsPetComesOut()
    {
        Engine.Reset();
        PetsMove pet = Pet();
        // The pet starts hidden; it should only appear when the egg cracks.
        pet.gameObject.SetActive(false);
        Level(pet);
        var eggObject = new GameObject("Egg");
        eggObject.SetActive(false);
        eggObject.transform.position = new Vector3(8f, 0f, 0f);
        var egg = eggObject.AddComponent<EggPets>();
        var skeleton = eggObject.AddComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        var data = skeleton.skeletonDataAsset.GetSkeletonData(false);
        data.Animations.Add(new Spine.Animation("idle", 1f));
        // The crack animation carries an "out" event half a second in, after the 0.3 s check and
        // before the 1.3 s one.
        data.Animations.Add(new Spine.Animation("crack", 1f, new Spine.Event(0.5f, new Spine.EventData("out"))));
        Collider2D eggCollider = eggObject.AddComponent<CircleCollider2D>();
        eggCollider.isTrigger = true;
        Fields.Set(egg, "myColiider", eggCollider);
        Fields.Set(egg, "skeleton", skeleton);
        eggObject.SetActive(true);
        // A frame passes so the egg's start-up runs before the player touches it.
        Engine.Step();

        Engine.Touch(bodyCollider, eggCollider);
        // Touching the egg switches off its collider, so it cannot crack twice, shows the pet and
        // plays crack.
        Assert.False(eggCollider.enabled);
        Assert.True(pet.gameObject.activeSelf);
        Assert.Equal("crack", skeleton.AnimationState.GetCurrent(0).Animation.Name);
        Engine.Run(0.3f);
        // At 0.3 s the pet is still at the egg's x = 8; by 1.3 s it has left toward the player and
        // the egg is gone.
        Assert.Equal(8f, pet.transform.position.x, 3);
        Engine.Run(1f);
        Assert.True(pet.transform.position.x < 8f);
        Assert.False(eggObject.activeSelf);
    }

    [Fact]
    public void CharacterController2DRunsAndJumpsOnlyOnceTheSceneHasLoaded()
    {
        Engine.Reset();
        var scene = new GameObject("SceneManage").AddComponent<SceneManage>();
        // While the scene is still loading, the controller must not move the character at all,
        // whatever the axis says.
        scene.currentGMState = GMState.LoadScene;
        var groundObject = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
        groundObject.AddComponent<BoxCollider2D>();
        var go = new GameObject("Character");
        go.SetActive(false);
        go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        var controller = go.AddComponent<CharacterController2D>();
        // The ground check is the character's own transform, which overlaps the Ground collider at
        // the origin, so the character counts as grounded.
        Fields.Set(controller, "m_GroundCheck", go.transform);
        Fields.Set(controller, "m_WhatIsGround", (LayerMask)LayerMask.GetMask("Ground"));
        Fields.Set(controller, "m_JumpForce", 5f);
        go.SetActive(true);
        Engine.SetAxis("Horizontal", 1f);
        Engine.Run(0.2f);
        Assert.Equal(0f, go.transform.position.x);

        // Once loading has finished, the same input runs the character right and the space tap
        // makes it jump.
        scene.currentGMState = GMState.LoadSceneFinish;
        Tap(KeyCode.Space);
        Engine.Run(0.2f);
        Assert.True(go.transform.position.x > 0f);
        Assert.True(go.transform.position.y > 0f);
    }

    [Fact]
    public void PropellerTurnedOverGoesBackToItsStartingSize()
    {
        Engine.Reset();
        var propeller = new GameObject("ChongChong");
        // The propeller's size is 2 when the component is added, then it is turned over to -2; one
        // frame later it is back to 2.
        propeller.transform.localScale = new Vector3(2f, 1f, 1f);
        propeller.AddComponent<ChongChongTransform>();
        propeller.transform.localScale = new Vector3(-2f, 1f, 1f);
        Engine.Step();
        Assert.Equal(new Vector3(2f, 1f, 1f), propeller.transform.localScale);
    }

    [Fact]
    public void TutorialPromptsShowTheirStep()
    {
        Engine.Reset();
        new GameObject("Tutorial").AddComponent<WhitePointTutorial>();
        var player = new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider2D>();
        var key = new GameObject("KeyF");
        key.AddComponent<KeyFItem>();
        Collider2D keyCollider = key.AddComponent<CircleCollider2D>();
        keyCollider.isTrigger = true;
        // Touching the F key item moves the tutorial to step "2".
        Engine.Touch(player, keyCollider);
        Assert.Equal("2", WhitePointTutorial.instance.currentTutorial);

        var hintItem = new GameObject("HintItem");
        hintItem.SetActive(false);
        var hint = new GameObject("Hint");
        // The hint item is wired while inactive, then its trigger shows the hint while the player
        // touches it and hides it again when the player leaves.
        Fields.Set(hintItem.AddComponent<HintOfItem>(), "hint", hint);
        hintItem.SetActive(true);
        Collider2D hintCollider = hintItem.AddComponent<CircleCollider2D>();
        hintCollider.isTrigger = true;
        Assert.False(hint.activeSelf);
        Engine.Touch(player, hintCollider);
        Assert.True(hint.activeSelf);
        Engine.Untouch(player, hintCollider);
        Assert.False(hint.activeSelf);

        var tutorialObject = new GameObject("Tutorial01");
        tutorialObject.SetActive(false);
        var tutorial = tutorialObject.AddComponent<Tutorial01>();
        // Two steps: after start-up only the first is shown and every object in hideObjs is
        // hidden.
        tutorial.step = new[] { new GameObject("Step1"), new GameObject("Step2") };
        var hidden = new GameObject("Hidden");
        Fields.Set(tutorial, "hideObjs", new[] { hidden });
        tutorialObject.SetActive(true);
        Engine.Step();
        Assert.Same(tutorial, Tutorial01.Instance);
        Assert.True(tutorial.step[0].activeSelf);
        Assert.False(tutorial.step[1].activeSelf);
        Assert.False(hidden.activeSelf);
    }

    [Fact]
    public void DeadPlayerRevivedFromThePanelByCoinsThenAdPlaysAgainAtItsCheckpoint()
    {
        Engine.Reset();
        Level();
        GameObject revivePanel = Hud();
        var checkPoint = new GameObject("CheckPoint1");
        checkPoint.transform.position = new Vector3(-3f, 0f, 0f);
        checkPoint.AddComponent<CheckPoint>();
        new GameObject("Level").AddComponent<LevelManager>();
        Fields.Set(new GameObject("Ads").AddComponent<ManagerAds>(), "apiInfor", new ApiInfor { IsUseReward = true, RewardId = "rewarded" });
        var enemy = new GameObject("Enemy") { tag = "Enemy" }.AddComponent<BoxCollider2D>();
        // 100 coins pay for one revive: after the first revive the coins are 0, so on the second
        // round the coin button does not close the panel.
        PlayerPrefs.SetInt("Coin", 100);
        Land();
        // A frame passes after landing so the level and checkpoint set-up has run before the enemy
        // touches.
        Engine.Step();

        foreach (bool ad in new[] { false, true })
        {
            // Four enemy touches kill a player with 4 health; the 2.2 s wait after each one lets
            // the protection after a hit run out so the next touch counts.
            for (int i = 0; i < 4; i++)
            {
                Engine.Touch(bodyCollider, enemy);
                Engine.Untouch(bodyCollider, enemy);
                Engine.Run(2.2f);
            }
            Assert.True(revivePanel.activeSelf);
            GamePlayCanvasController.instance.ReviveWithCoinBtnClick();
            // On the second round there are no coins left, so the panel stays open and only the ad
            // revive closes it.
            if (ad)
            {
                Assert.True(revivePanel.activeSelf);
                GamePlayCanvasController.instance.ReviveWithAdsBtnClick();
            }
            Assert.False(revivePanel.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
            Assert.False(fire.isDead);
            Assert.True(fire.GetComponent<MeshRenderer>().enabled);
            // Either revive puts the player back at the checkpoint at x = -3 and sets the game to
            // Play again.
            Assert.Equal(new Vector3(-3f, 0f, 0f), fire.transform.position);
            Assert.Equal(GameState.Play, GameManager.instance.gameState);
            Engine.SetAxis("Horizontal", 1f);
            Engine.Run(1f);
            Engine.SetAxis("Horizontal", 0f);
            // One second of running right must take the player past x = -2, showing that movement
            // works after the revive.
            Assert.True(fire.transform.position.x > -2f);
        }
    }

    [Fact]
    public void PressedButtonAndPulledLeverCinematicsHoldThePlayerStillUntilTheyEnd()
    {
        Engine.Reset();
        Level();
        var camera = new GameObject("Camera");
        camera.AddComponent<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>();
        var cinematics = camera.AddComponent<Com.LuisPedroFonseca.ProCamera2D.ProCamera2DCinematics>();
        var platform = new GameObject("Platform").AddComponent<PlatformMoveItem>();
        // The platform needs two button presses; the test only presses one, which is still enough
        // to start the camera cinematic.
        Fields.Set(platform, "numberButton", 2);
        var button = new GameObject("Button").AddComponent<BoxCollider2D>();
        button.isTrigger = true;
        PushButton push = button.gameObject.AddComponent<PushButton>();
        Fields.Set(push, "animator", button.gameObject.AddComponent<Animator>());
        Fields.Set(push, "platform", platform);
        Fields.Set(push, "camera2DCinematics", cinematics);
        var lever = new GameObject("Lever");
        lever.SetActive(false);
        Collider2D leverCollider = lever.AddComponent<BoxCollider2D>();
        gatCan can = lever.AddComponent<gatCan>();
        var pos2 = new GameObject("Pos2").transform;
        pos2.position = new Vector3(1f, 0f, 0f);
        Fields.Set(can, "proCamera2DCinematics", cinematics);
        Fields.Set(can, "pos1", new GameObject("Pos1").transform);
        Fields.Set(can, "pos2", pos2);
        // The lever is wired while inactive and then activated so its start-up sees the cinematic
        // and its two points.
        can.speedMove = 2f;
        lever.SetActive(true);
        Land();
        // The run input stays held through both cinematics, so any movement the player makes shows
        // up in its x position.
        Engine.SetAxis("Horizontal", 1f);

        foreach (Collider2D cinematic in new[] { button, leverCollider })
        {
            Engine.Touch(cinematic, bodyCollider);
            Engine.Run(1f);
            // One second in, the game is frozen and the player is held in place for the next 1.3
            // s.
            Assert.True(GameHandler.IsFreezeGame);
            float x = fire.transform.position.x;
            Engine.Run(1.3f);
            Assert.Equal(x, fire.transform.position.x, 3);
            // After the cinematic ends the player runs again and gains more than 0.2 units within
            // 0.4 s.
            Engine.Run(0.4f);
            Assert.True(fire.transform.position.x > x + 0.2f);
        }
    }
}

public class IcePlayerTests
{
    private IceController ice;
    private Collider2D iceCollider;
    private GameObject openDoorEffect;
    private GameObject boxClosed;
    private GameObject step0;

    /// <summary>The Ice level as a scene holds it: the joystick, the boss, the table and its box,
    /// the ground and the Ice player.</summary>
    private void IceLevel()
    {
        // Unlike Level, this set-up has no SceneManage or UIController, and its skin entry is
        // "ice".
        var app = new GameObject("App").AddComponent<AppController>();
        app.constData = ScriptableObject.CreateInstance<ConstData>();
        app.constData.listSkinPlayer.Add(new ConstData.SkinPlayer { unlockID = "ice" });
        new GameObject("Game").AddComponent<GameController>();
        Fields.Set(new GameObject("Sound").AddComponent<SoundManager>(), "clips", new AudioClip[0]);
        var bonus = new GameObject("JumpBonus");
        // JumpBonus and JoyStick are wired while inactive and then activated, as the player is.
        bonus.SetActive(false);
        Fields.Set(bonus.AddComponent<JumpBonus>(), "effectJumps", new GameObject[0]);
        bonus.SetActive(true);
        var stick = new GameObject("JoyStick");
        stick.SetActive(false);
        Fields.Set(stick.AddComponent<JoyStickMove>(), "jumpAudio", stick.AddComponent<AudioSource>());
        stick.SetActive(true);
        var boss = new GameObject("Boss").AddComponent<Boss>();
        boss.BossSefl = new GameObject("BossSelf");
        boss.posDoorLock = new GameObject("DoorLock").transform;
        boss.Head = new GameObject("Head").AddComponent<MeshRenderer>();
        // The boss's head and hand start hidden; picking up the key is expected to show both.
        boss.Head.enabled = false;
        boss.BossHandAnimationControl = new GameObject("Hand").AddComponent<BossHandAnimationControl>();
        boss.BossHandAnimationControl.BossHand = boss.BossHandAnimationControl.gameObject.AddComponent<MeshRenderer>();
        boss.BossHandAnimationControl.BossHand.enabled = false;
        var dropKey = new GameObject("DropKey");
        dropKey.SetActive(false);
        Fields.Set(boss, "dropKey", dropKey);
        var table = new GameObject("Table");
        // The table is at (3, 2); the table sequence should end with Ice standing at this exact
        // position.
        table.transform.position = new Vector3(3f, 2f, 0f);
        table.AddComponent<EvmeraTrigger>();
        var inventory = new GameObject("Inventory").AddComponent<Inventory>();
        openDoorEffect = new GameObject("OpenDoorEffect");
        openDoorEffect.SetActive(false);
        Fields.Set(inventory, "effectOpenDoor", openDoorEffect);
        boxClosed = new GameObject("BoxClosed");
        Fields.Set(inventory, "boxClosed", boxClosed);
        Fields.Set(inventory, "boxOpened", new GameObject("BoxOpened"));
        new GameObject("Gacha").AddComponent<GachaHistoryManager>().level = 1;
        var steps = new GameObject("Steps").AddComponent<StepTutorialView>();
        step0 = new GameObject("Step0");
        Fields.Set(steps, "steps", new[] { step0 });
        // A 100-wide ground keeps Ice on the ground wherever the run tests take it.
        new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") }.AddComponent<BoxCollider2D>().size = new Vector2(100f, 1f);

        var go = new GameObject("Ice") { tag = "Player" };
        go.SetActive(false);
        var body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        iceCollider = go.AddComponent<BoxCollider2D>();
        var anim = go.AddComponent<PlayerAnimationController>();
        anim.playerSkeleton = go.AddComponent<SkeletonAnimation>();
        ice = go.AddComponent<IceController>();
        Fields.Set(ice, "playerAnimationControl", anim);
        Fields.Set(ice, "col", iceCollider);
        Fields.Set(ice, "m_Rigidbody2D", body);
        Fields.Set(ice, "meshRenderer", go.AddComponent<MeshRenderer>());
        Fields.Set(ice, "m_WhatIsGround", (LayerMask)LayerMask.GetMask("Ground"));
        // Ice checks for ground around its own transform, which overlaps the wide Ground collider.
        Fields.Set(ice, "m_GroundCheck", go.transform);
        Fields.Set(ice, "targetBoxDetech", go.AddComponent<TargetBoxDetech>());
        Fields.Set(ice, "handObject", new GameObject("IceHand"));
        go.SetActive(true);
        // A frame passes so IceController's start-up runs before the test acts.
        Engine.Step();
    }

    [Fact]
    public void IceRunsAndJumpsWithItsForceFromTheJoystick()
    {
        Engine.Reset();
        IceLevel();
        // The Ice player sets itself as IceController.Instance during start-up.
        Assert.Same(ice, IceController.Instance);
        Engine.SetAxis("Horizontal", -1f);
        Engine.Run(0.5f);
        // Half a second of full left input brings Ice to -10 units a second and turns it to face
        // left.
        Assert.Equal(-10f, ice.GetComponent<Rigidbody2D>().velocity.x, 1);
        Assert.True(ice.transform.localScale.x < 0f);

        Engine.SetAxis("Horizontal", 0f);
        Engine.Press(KeyCode.Space);
        Engine.Step();
        // A single held space press gives an upward velocity of 25 within one frame.
        Assert.Equal(25f, ice.GetComponent<Rigidbody2D>().velocity.y, 3);
    }

    [Fact]
    public void BossKeyDropsAndTheTableSequenceOpensTheBox()
    {
        Engine.Reset();
        IceLevel();
        var key = new GameObject("Key") { tag = "Key" };
        Engine.Touch(iceCollider, key.AddComponent<BoxCollider2D>());
        Engine.Step();
        Assert.True(ice.hasKey);
        // Unity's == null is true for a destroyed object, so this shows the key was picked up and
        // destroyed.
        Assert.True(key == null);
        Assert.True(Boss.Instance.Head.enabled);
        Assert.True(Boss.Instance.BossHandAnimationControl.BossHand.enabled);

        // The flip before the sequence affects the final scale, which is expected as (-0.8, 0.8,
        // 0.8).
        ice.Flip();
        ice.OpenDoorrr();
        ice.DelayMoveCenterDoor();
        // After 3 s the box is open, the closed box is hidden and step 0 of the tutorial is
        // hidden; the door effect shows about a second later.
        Engine.Run(3f);
        Assert.Equal(new Vector3(3f, 2f, 0f), ice.transform.position);
        Assert.Equal(new Vector3(-0.8f, 0.8f, 0.8f), ice.transform.localScale);
        Assert.True(GameObject.Find("BoxOpened").activeSelf);
        Assert.False(boxClosed.activeSelf);
        Assert.False(step0.activeSelf);
        Engine.Run(1.1f);
        Assert.True(openDoorEffect.activeSelf);
    }

    [Fact]
    public void IceTouchedByAnEnemyDiesAndRevives()
    {
        Engine.Reset();
        IceLevel();
        Fields.Fill(new GameObject("GameUI").AddComponent<GameUIManager>());
        new GameObject("ChestPopup").AddComponent<ChestPopupController>();
        new GameObject("Blood").AddComponent<DungeonColliderController>();
        // The VFX array gets 19 entries with a revive effect at index 18, the slot the revive path
        // reads.
        new GameObject("Resources").AddComponent<ResourceManager>().arrVFX = new GameObject[19];
        ResourceManager.Instance.arrVFX[18] = new GameObject("ReviveVFX");
        Fields.Fill(GachaHistoryManager.Instance);
        var enemy = new GameObject("Enemy") { tag = "Enemy" }.AddComponent<BoxCollider2D>();

        // Touching an Enemy-tagged collider kills Ice at once; Ice is hidden within 1.1 s and
        // active and alive again about a second later.
        Engine.Touch(iceCollider, enemy);
        Assert.True(ice.isDead);
        Engine.Run(1.1f);
        Assert.False(ice.gameObject.activeSelf);
        Engine.Run(1f);
        Assert.True(ice.gameObject.activeSelf);
        Assert.False(ice.isDead);
        Engine.SetAxis("Horizontal", 1f);
        Engine.Run(0.3f);
        Assert.True(ice.GetComponent<Rigidbody2D>().velocity.x > 1f);

        // Pushing a box after the revive: the push's end_push event still lifts, the box's weight slows.
        var data = ice.GetComponent<SkeletonAnimation>().Skeleton.Data;
        data.Animations.Add(EnemiesTests.Anim("Push", "end_push"));
        data.Animations.Add(EnemiesTests.Anim("Run"));
        // With a push offset of 10, the box 8 units ahead is within push reach.
        Fields.Set(ice, "pushOffset", 10f);
        Fields.Set(ice, "whatIsObstaclePush", (LayerMask)LayerMask.GetMask("Obstacle"));
        var box = new GameObject("Box") { tag = "Box", layer = LayerMask.NameToLayer("Obstacle") };
        box.transform.position = ice.transform.position + new Vector3(8f, 0f, 0f);
        // The box is scaled to 3 wide and given mass 2, so its collider reaches Ice and its weight
        // can slow the push.
        box.transform.localScale = new Vector3(3f, 1f, 1f);
        var boxBody = box.AddComponent<Rigidbody2D>();
        boxBody.mass = 2f;
        boxBody.gravityScale = 0f;
        Engine.Touch(iceCollider, box.AddComponent<BoxCollider2D>());
        Engine.Run(0.6f);
        Assert.Equal("Push", ice.GetComponent<SkeletonAnimation>().AnimationName);
        Vector2 v = ice.GetComponent<Rigidbody2D>().velocity;
        // Pushing keeps the speed just under full, from 9 to 9.99, while the end_push event lifts
        // Ice so its upward velocity is above 1.
        Assert.InRange(v.x, 9f, 9.99f);
        Assert.True(v.y > 1f);
    }

    [Fact]
    public void IceOffALedgeForOverASecondPlaysTheJumpDown()
    {
        Engine.Reset();
        IceLevel();
        var ledge = new GameObject("Ledge") { tag = "Ground" }.AddComponent<BoxCollider2D>();
        // The ledge is tagged Ground but is not on the Ground layer, and Ice is placed at height
        // 5, clear of the wide ground.
        ice.transform.position = new Vector3(0f, 5f, 0f);
        Engine.Touch(iceCollider, ledge);
        Engine.Untouch(iceCollider, ledge);
        Engine.Run(1.5f);
        var track = ice.GetComponent<SkeletonAnimation>().AnimationState.GetCurrent(0);
        Assert.Equal(CharacterState.JumpDown, track.Animation.Name);
        // A track time above 0.3 s after 1.5 s of falling means JumpDown started before 1.2 s into
        // the fall.
        Assert.True(track.TrackTime > 0.3f);
    }
}
