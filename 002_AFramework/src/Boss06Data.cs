using System;

/// <summary>
/// Boss 6's table row: its damage, attack timings and speeds, and the state it fights in.
/// </summary>
[Serializable]
public class Boss06Data
{
    public Boss_State CurrentState2 = Boss_State.Attack;
    public int BossDame;
    // A slash every TimeSpawnSlash seconds; attack 3 once TimeHoldBeforeUseAttack3 seconds and
    // NumAttackCondition attacks have passed, with PercentDameAttack3 percent more damage.
    public float TimeSpawnSlash;
    public float TimeHoldBeforeUseAttack3;
    public int NumAttackCondition;
    public int PercentDameAttack3;
    public float SpeedMoveAttack3;
}
