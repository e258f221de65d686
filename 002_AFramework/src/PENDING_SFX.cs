/// <summary>
/// Placeholder for issue 4's SFX: only what the player files call.
/// </summary>
public static class SFX
{
    public enum Type
    {
        Die
    }
}
