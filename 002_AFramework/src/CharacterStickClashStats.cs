/*
 * A stick-clash character's level and strength, kept with the name of that character.
 */
using System;

[Serializable]
public class CharacterStickClashStats
{
	public int level;

	public int strength;

	public CharacterStickClashName characterName;
}
