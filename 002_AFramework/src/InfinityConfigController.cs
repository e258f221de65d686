using System.Collections.Generic;

/// <summary>
/// The configs of the characters' skills, set in the scene.
/// </summary>
public class InfinityConfigController : SingletonMonoBehaviour<InfinityConfigController>
{
    public List<CharacterSkillConfig> CharactersSkillConfigs = new List<CharacterSkillConfig>();
}
