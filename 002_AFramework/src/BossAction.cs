/// <summary>
/// What a boss is set to do: patrol its ground or fight the player.
/// </summary>
public enum BossAction
{
	PATROL,
	COMBAT
}
