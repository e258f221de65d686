/// <summary>
/// Values kept for the level being played.
/// </summary>
public static class StorageManager
{
    /// <summary>1 once the player revived in this level.</summary>
    public static int playerReviveThisLevel;
}
