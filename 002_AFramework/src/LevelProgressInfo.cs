using System;

/// <summary>
/// One level's data: whether it is completed, and what it costs to play.
/// </summary>
[Serializable]
public class LevelProgressInfo
{
    public bool Completed;

    public int coinCost;
}
