using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class TrapsTests
{
    private static Transform At(float x, float y, string name = "point")
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        return go.transform;
    }

    // Adds T to the object as a scene holds it: fields set before it wakes.
    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        bool active = go.activeSelf;
        go.SetActive(false);
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(component, (string)fields[i], fields[i + 1]);
        }
        go.SetActive(active);
        return component;
    }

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
        var controller = Add<SawMoveItemController>(new GameObject("SawTrap"), "listPosMove", new[] { At(0f, 0f), At(4f, 0f) }, "sawTransform", saw);
        controller.speedMove = 2f;
        controller.speedRotate = 1f;
        controller.directionRotate = 1;
        controller.timeStartDelayMove = 1f;
        controller.timeDelayMoveOfTurn = 1f;

        Engine.Run(0.9f);
        Assert.Equal(0f, saw.position.x, 2);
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

        Engine.Run(1.5f);
        Assert.InRange(column1.transform.position.y, 0.2f, 1.8f);
        Engine.Run(0.5f);
        Assert.Equal(2f, column2.transform.position.y, 2);
        Engine.Run(1.05f);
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

        Engine.Step();
        Assert.Equal(0f, column.transform.position.y, 2);
        Engine.Run(1.55f);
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

        Engine.Run(1f);
        Assert.InRange(fire.transform.position.x, 0.8f, 1.2f);
        Engine.Run(1.3f);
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
        Add<RockMoveRotate>(new GameObject("Rotator"), "objectRotate", rock, "rotateSpeed", 1f, "rotateInterval", 1f);

        Engine.Run(1.55f);
        Assert.InRange(rock.eulerAngles.z, 250f, 290f);
        Engine.Run(1f);
        Assert.InRange(rock.eulerAngles.z, 70f, 110f);
    }
}
