/// <summary>
/// State of the level session; timers run only while it is Play.
/// </summary>
public enum GameState
{
    Play,
    Pause,
    Win,
    Fail
}
