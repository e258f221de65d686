/*
 * Per-level coin amounts for the bonus, star rewards on first play and on replay, and revive.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class LevelInfoData
{
    public int levelID;
    public int coinBonus;
    public int coinStarReward;
    public int coinStarRewardReplay;
    public int coinRevive;
}
