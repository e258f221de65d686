using System;

/// <summary>
/// What an enemy counts as when hit: a normal enemy loses HP, a box hands the hit on.
/// </summary>
[Serializable]
public enum EnemyType
{
    N_Enemy,
    N_Box
}
