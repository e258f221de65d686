/// <summary>
/// What a boss is doing: idle, attacking, dead, or nothing set.
/// </summary>
public enum Boss_State
{
    None,
    Idle,
    Attack,
    Dead
}
