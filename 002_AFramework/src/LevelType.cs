using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Member order sets the integer values; inserting a member shifts Boss, Coin and Bonus.
/// NORMAL, BOSS and CHEST are the names the level map uses for Rescue, Boss and Coin.
/// </summary>
public enum LevelType
{
    Rescue,
    Boss,
    Coin,
    Bonus,
    NORMAL = Rescue,
    BOSS = Boss,
    CHEST = Coin
}
