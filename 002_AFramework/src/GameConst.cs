/// <summary>
/// Constants of the game's play.
/// </summary>
public static class GameConst
{
    // How near a moving boss must come to its target to count as there.
    public const float ERROR_BOSS_MOVE_GAMEPLAY = 0.1f;
}
