using System;

/// <summary>
/// How a boss is set up for its level: a "phan than" boss fills its energy from hits instead of
/// losing it.
/// </summary>
[Serializable]
public class BossSetup
{
    public bool IsBossPhanThan;
}
