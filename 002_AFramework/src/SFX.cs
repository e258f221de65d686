/// <summary>
/// The player's sound effects, played by their name.
/// </summary>
public static class SFX
{
    public enum Type
    {
        Die
    }
}
