/// <summary>
/// Names shared by the level's items: animations, boost items, analytics events, sound effects,
/// and the state of the game.
/// </summary>
public static class ZalnorioConstants
{
    public enum GameState
    {
        Menu,
        InGame,
        Pause,
        EndGame
    }

    /// <summary>
    /// The level session's state, GameManager's, as the turret and the heart read it; Menu outside
    /// a level.
    /// </summary>
    public static GameState GAME_STATE => GameManager.instance == null ? GameState.Menu : GameManager.instance.gameState switch
    {
        global::GameState.Play => GameState.InGame,
        global::GameState.Pause => GameState.Pause,
        _ => GameState.EndGame
    };

    public const string ANIM_MAGNET_ACTIVE = "magnet_active";
    public const string ANIM_MAGNET_DEACTIVE = "magnet_deactive";
    public const string GUN_IDLE = "idle";
    public const string GUN_SHOOT = "shoot";

    public const string BOOST_HEART = "boost_heart";

    public const string COIN_ADD = "coin_add";
    public const string HEART_ADD = "heart_add";

    public const string HEART_COLLECT = "heart_collect";
    public const string SFX_BOM2 = "sfx_bom2";
    public const string SFX_COLLECT_COIN = "sfx_collect_coin";
    public const string SFX_COLLECT_GAIN = "sfx_collect_gain";
    public const string SFX_COLLECT_GEM = "sfx_collect_gem";
    public const string SFX_GL = "sfx_gl";
}
