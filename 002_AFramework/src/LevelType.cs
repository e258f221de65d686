using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Member order sets the integer values; inserting a member shifts Boss, Coin and Bonus.
/// </summary>
public enum LevelType
{
    Rescue,
    Boss,
    Coin,
    Bonus
}
