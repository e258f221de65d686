using System;
using System.Collections.Generic;

/// <summary>
/// Every level's progress, in level order.
/// </summary>
[Serializable]
public class LevelsProgressData
{
    public List<LevelProgressInfo> listLevelData = new List<LevelProgressInfo>();
}
