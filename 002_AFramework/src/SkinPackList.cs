using System;
using System.Collections.Generic;

/// <summary>
/// The library indexes of the skins in a gacha pack.
/// </summary>
[Serializable]
public class SkinPackList
{
    public List<int> skins = new List<int>();

    public int GetCount => skins.Count;
}
