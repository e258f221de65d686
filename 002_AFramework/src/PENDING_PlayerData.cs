/// <summary>
/// Placeholder until the issue "Level session" lands the player's saved data: only what the home screen calls.
/// </summary>
public class PlayerData
{
    public int level = 1;
}
