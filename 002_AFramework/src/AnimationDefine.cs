/// <summary>
/// The Spine animation names the stick-clash fighters play now; the skin setters change them with
/// the skin.
/// </summary>
public static class AnimationDefine
{
    public static string ANIMATION_CHAR_IDLE = "idle";
    public static string ANIMATION_CHAR = "attack";
    public static string ANIMATION_CREEP_IDLE = "Zombie-1/idle";
    public static string ANIMATION_CREEP = "Zombie-1/attack";
    public static string ANIMATION_BOSS_IDLE = "Boss-1/idle";
    public static string ANIMATION_BOSS = "Boss-1/attack";
}
