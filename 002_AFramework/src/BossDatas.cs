using System;

/// <summary>
/// A boss's data: its full health, the sounds of its stun and of a hit, and its animations.
/// </summary>
[Serializable]
public class BossDatas
{
	public int HealthPoint;

	public string BossSound_Stun;

	public string BossSound_TakeDame;

	public BossAnimation bossAnimation = new BossAnimation();
}
