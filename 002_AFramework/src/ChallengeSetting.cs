using System;

/// <summary>
/// A challenge's character and skin; a null stick_character means no challenge is set.
/// </summary>
[Serializable]
public class ChallengeSetting
{
    public string stick_character;
    public int skin_stick_id;
}
