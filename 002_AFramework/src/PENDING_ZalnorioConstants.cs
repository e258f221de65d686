/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public static class ZalnorioConstants
{
    public enum GameState
    {
        InGame,
        Pause
    }

    public static GameState GAME_STATE = GameState.InGame;

    public const string GUN_IDLE = "idle";
    public const string GUN_SHOOT = "shoot";
    public const string SFX_GL = "sfx_gl";
}
