using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lists the game reads by index: each player skin names its Spine skin by unlockID, each
/// skill by ItemId.
/// </summary>
public class ConstData : ScriptableObject
{
    public List<SkinPlayer> listSkinPlayer = new List<SkinPlayer>();

    public List<SkillItem> listSkillSO = new List<SkillItem>();

    [Serializable]
    public class SkinPlayer
    {
        public string unlockID;
    }

    [Serializable]
    public class SkillItem
    {
        public string ItemId;
    }
}
