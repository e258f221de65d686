using System.Collections.Generic;

/// <summary>
/// Game-wide values set while playing: the stamina a claim adds and the counts of the skip items
/// and of the limited item pack; and what the UI reads: the notice texts by number and the select
/// button's offset per language.
/// </summary>
public static class Config
{
    public static int addStamina;

    public static int countItemSkip;

    public static int countPackItem1;

    public static readonly Dictionary<string, float> skinX = new Dictionary<string, float> { { "en", 0f } };

    /// <summary>
    /// The localized notice text number id (key "Noti" + id).
    /// </summary>
    public static string GetNoti(int id)
    {
        return Loc.Get("Noti" + id);
    }
}
