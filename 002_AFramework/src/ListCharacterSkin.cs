using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The Spine data of the player's skins and of the chests of each map.
/// </summary>
public class ListCharacterSkin : SingletonMonoBehaviour<ListCharacterSkin>
{
    [Serializable]
    public class PlayerSkin
    {
        public SkeletonDataAsset skeletonData;
    }

    public PlayerSkin[] playerSkin;

    [SerializeField] private SkeletonDataAsset[] skeletonDataChest;

    public SkeletonDataAsset GetSkeletonDataChest(int index)
    {
        return skeletonDataChest[index];
    }
}
