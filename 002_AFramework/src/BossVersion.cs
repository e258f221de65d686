/// <summary>
/// The difficulty a boss is played at.
/// </summary>
public enum BossVersion
{
	Normal,
	Extreme
}
