using System;

/// <summary>
/// The kinds of the player's bullets; a SlipBullet carries a StopBulletCtr.
/// </summary>
[Serializable]
public enum BulletType
{
    SlipBullet
}
