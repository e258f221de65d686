using System;

/// <summary>
/// The skill the player holds, by its id.
/// </summary>
[Serializable]
public class SkillPlayer
{
    public int actualId;
}
