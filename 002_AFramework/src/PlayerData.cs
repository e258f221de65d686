using System;

/// <summary>
/// What the player carries into a boss fight: the melee weapon whose attack a boss loses per hit.
/// </summary>
[Serializable]
public class PlayerData
{
	public ItemMelee itemMelee = new ItemMelee();
}
