/// <summary>
/// Slot names of the player's Spine model: a skin slot is SKIN_SKINZ_ followed by a hat or hand
/// part.
/// </summary>
public static class SpineModel
{
    public const string SKINZ = "Z";

    public enum HatZ
    {
        Hat,
        Hat1,
        Hat2
    }

    public enum HandZ
    {
        Hand,
        Hand1,
        Hand2
    }
}
