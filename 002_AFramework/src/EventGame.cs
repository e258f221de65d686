/// <summary>
/// The game events posted through TimerEvent.
/// </summary>
public enum EventGame
{
	// A boss is dead: the in-game common buttons hide and the level ends.
	OnCodesShowHidButtonCommonInGame
}
