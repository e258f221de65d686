using System.Collections.Generic;

/// <summary>
/// Localized texts by key; a key without a text gives itself.
/// </summary>
public static class Loc
{
    public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

    public static string Get(string key)
    {
        return Texts.TryGetValue(key, out string text) ? text : key;
    }
}
