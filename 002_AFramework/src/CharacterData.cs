using System;

/// <summary>
/// The stick-clash character: its name (also its save key and skin prefix), the idle and attack
/// animation of each skin, and the skin it wears.
/// </summary>
[Serializable]
public class CharacterData
{
    public CharacterStickClashName nameChar;
    public string[] nameAnimIdle;
    public string[] nameAnimActive;
    public int currentSkin;
}
