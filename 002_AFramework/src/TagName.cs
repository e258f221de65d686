/// <summary>
/// Tags the level's objects carry: the player's bullets are tagged Item.
/// </summary>
public static class TagName
{
    public const string Item = "Item";
}
