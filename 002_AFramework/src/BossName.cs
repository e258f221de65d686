/// <summary>
/// The bosses whose progress a world saves; All stands for every one.
/// </summary>
public enum BossName
{
    Boss1,
    Boss2,
    Boss3,
    Boss4,
    Boss5,
    Boss6,
    Boss7,
    Boss8,
    Boss9,
    All
}
