using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rewards gathered in the level: the gems won, and whether a reward shows in game.
/// </summary>
public class ComboButtonController : SingletonMonoBehaviour<ComboButtonController>
{
    public List<int> gemInGame = new List<int>();

    [SerializeField] private bool showRewardInGame;

    public bool ShowRewardInGame()
    {
        return showRewardInGame;
    }
}
