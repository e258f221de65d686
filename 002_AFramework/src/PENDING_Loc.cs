/// <summary>
/// Placeholder until the issue "Level session" lands Loc: only what the home screen calls.
/// </summary>
public static class Loc
{
    public static string Get(string key)
    {
        return key;
    }
}
