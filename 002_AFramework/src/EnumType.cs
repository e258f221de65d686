using System;

/// <summary>
/// Names of the pooled objects the enemies spawn.
/// </summary>
[Serializable]
public enum EnumType
{
    BulletEnemy3,
    BulletEnemy8
}
