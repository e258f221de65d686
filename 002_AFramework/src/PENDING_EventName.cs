// Placeholder until issue 4 (Level session) lands EventName: only the names the enemies use.
public static class EventName
{
    public const string Bomb = "Bomb";
    public const string DestroyConer = "DestroyConer";
    public const string EnemyDead = "EnemyDead";
}
