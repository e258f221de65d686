/// <summary>
/// The keys the game saves under, grouped by what they save.
/// </summary>
public static class SaveKey
{
    public static class QUITGAME
    {
        public const string PROGRESS_SLOT = "PROGRESS_SLOT";
    }

    public static class SKILL
    {
        public const string KEY_SKILL = "KEY_SKILL";
    }
}
