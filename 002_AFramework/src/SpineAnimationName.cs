/// <summary>
/// Spine animation names of the enemy fighters, facing right.
/// </summary>
public static class SpineAnimationName
{
    public const string ANIMATION_IDLERIGHT = "idle_right";
    public const string ANIMATION_ATTACK30RIGHT = "attack30_right";
    public const string ANIMATION_ATTACK_MIDDLERIGHT = "attack_middle_right";
    public const string ANIMATION_IDLERIGHTBOSS = "boss_idle_right";
    public const string ANIMATION_ATTACK30RIGHTBOSS = "boss_attack30_right";
    public const string ANIMATION_ATTACKMIDDLERIGHTBOSS = "boss_attack_middle_right";
}
