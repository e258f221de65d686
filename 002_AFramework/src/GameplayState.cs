/// <summary>
/// The state of play a boss puts the level in: play runs, or it is held while the boss spawns or
/// dies.
/// </summary>
public enum GameplayState
{
    Start,
    Pause_BossSpawn
}
