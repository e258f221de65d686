using UnityEngine;

/// <summary>
/// The level's panels that are hidden while the Ice player revives.
/// </summary>
public class GameUIManager : SingletonMonoBehaviour<GameUIManager>
{
    public GameObject ShopParent;

    public GameObject CoinReward;

    public GameObject Soul;

    public GameObject Paper;
}
