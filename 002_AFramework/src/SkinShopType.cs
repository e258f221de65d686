public enum SkinShopType
{
	Premium,
	Rescue,
	Coin,
	Skill,
	// The skill tab holds the weapons.
	Weapon = Skill
}
