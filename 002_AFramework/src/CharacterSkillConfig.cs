using System;

/// <summary>
/// The skill config of one character, by the character's id.
/// </summary>
[Serializable]
public class CharacterSkillConfig
{
    public int CharacterId;
}
