/*
 * Whether a level is a normal level or a boss level.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public enum LevelMode
{
    NORMAL,
    BOSS
}
