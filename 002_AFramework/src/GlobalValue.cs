/// <summary>
/// Values the whole game reads: the skin the player wears.
/// </summary>
public static class GlobalValue
{
    public static int currentSkin;
}
