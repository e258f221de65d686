using System;

/// <summary>
/// A map of the environment config and its zones.
/// </summary>
[Serializable]
public class MapConfig
{
    public Zone[] zones;
}
