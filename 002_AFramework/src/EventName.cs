/// <summary>
/// Names of the events dispatched in a level.
/// </summary>
public static class EventName
{
    public const string DE_ACTIVE_OR_STOP_SPECIALaWEAPON = "DE_ACTIVE_OR_STOP_SPECIALaWEAPON";
    public const string Bomb = "Bomb";
    public const string DestroyConer = "DestroyConer";
    public const string EnemyDead = "EnemyDead";
}
