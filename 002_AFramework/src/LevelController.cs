/// <summary>
/// Level progress shared by the game modes: the stocked level id and the coins a level asks to
/// collect.
/// </summary>
public static class LevelController
{
    public static int stockLevelId;
    public static int ConditionsCollecttingCoin;

    /// <summary>
    /// The map being played, its level whose slot a completed word's reward advances, and whether
    /// the next map starts the next word.
    /// </summary>
    public static int CurrentMap;
    public static LevelMaterialize CurrentLevelMaterialize = new LevelMaterialize();
    public static bool IsNextWordMap;

    public class LevelMaterialize
    {
        public int Slot;
    }
}
