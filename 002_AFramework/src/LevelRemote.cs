/*
 * Serializable limits for the highest merge level and the minimum coins for a double offer.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class LevelRemote
{
    public int MergeLevelMax;
    public int MinCoinShowDouble;
}
