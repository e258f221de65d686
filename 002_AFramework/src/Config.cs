using System.Collections.Generic;

/// <summary>
/// Game settings read by the UI: the notice texts by number and the select button's offset per
/// language.
/// </summary>
public static class Config
{
    public static readonly Dictionary<string, float> skinX = new Dictionary<string, float> { { "en", 0f } };

    /// <summary>
    /// The localized notice text number id (key "Noti" + id).
    /// </summary>
    public static string GetNoti(int id)
    {
        return Loc.Get("Noti" + id);
    }
}
