/*
 * Achievement kinds covering coins, level and word completion, enemy and boss kills, rewards,
 * spins, unlocks and first boss kills.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum TypeAchievement
{
    /// <summary>
    /// Values are implicit and count up from zero, so inserting a member shifts every later value.
    /// </summary>
    CollectCoin,
    CompleteTheLevel,
    TotalKillTheEnemy,
    KillTheEnemyE1,
    KillTheEnemyE2,
    KillTheEnemyE3,
    KillTheEnemyE4,
    KillTheEnemyE5,
    KillTheEnemyE6,
    KillTheEnemyE7,
    KillTheEnemyE8,
    KillTheBossB1,
    KillTheBossB2,
    KillTheBossB3,
    KillTheBossB4,
    KillTheBossB5,
    CompleteTheWord,
    DailyReward,
    LuckySpin,
    UnlockSkin,
    UnlockSword,
    FirstKillTheBossB1,
    FirstKillTheBossB2,
    FirstKillTheBossB3,
    FirstKillTheBossB4,
    FirstKillTheBossB5,
}
