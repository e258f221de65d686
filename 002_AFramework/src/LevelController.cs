/// <summary>
/// Level progress shared by the game modes: the stocked level id and the coins a level asks to
/// collect.
/// </summary>
public static class LevelController
{
    public static int stockLevelId;
    public static int ConditionsCollecttingCoin;
}
