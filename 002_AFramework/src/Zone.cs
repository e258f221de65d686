using System;
using UnityEngine;

/// <summary>
/// A zone of a map and the image its level progress shows.
/// </summary>
[Serializable]
public class Zone
{
    public Sprite imageLevelProgress;
}
