using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Points in the game flow where an interstitial ad may be shown.
/// </summary>
public enum InterPosition
{
    GameWin, 
    ArenaNoThank,
    ArenaHome,
    GameDenyRevive,
    GameReplay,
    GameBackHome,
}
