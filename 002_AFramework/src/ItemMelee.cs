using System;

/// <summary>
/// A melee weapon of the player: attack is the damage of one hit.
/// </summary>
[Serializable]
public class ItemMelee
{
	public int attack;
}
