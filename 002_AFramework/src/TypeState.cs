/// <summary>
/// The state of the player as bosses read it.
/// </summary>
public enum TypeState
{
	IDLE,
	DEATH
}
