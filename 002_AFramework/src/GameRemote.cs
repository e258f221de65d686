/*
 * Serializable tuning values: skin ids, timings, costs, and switches for free spins, rescue skins
 * and interstitials.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class GameRemote
{
    public int[] RescueSkinList;
    public float MagnetTime;
    public float LevelShowInter;
    public float RandomCost;
    public float RequestCoinCount;
    public float ArenaUpgradePrice;
    public bool UseFreeSpin;
    public bool FreeSkinRescue3;
    public bool StartLevelInter;
}
