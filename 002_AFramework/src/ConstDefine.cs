/// <summary>
/// Texts, save keys and numbers of the stick-clash mode; the UI reads them through
/// `using static ConstDefine`.
/// </summary>
public static class ConstDefine
{
    public const string LEVEL = "LEVEL ";
    public const string WEAPON_LEVEL = "LV.";
    public const string DAME_GAME_TEXT = "DAMAGE ";
    public const string ENEMY_GAME_TEXT = "ENEMY ";
    public const string UPGRADE_VALUE_TEXT = "UPGRADE ";
    public const string UPGRADE_VALUE_REVIEW_TEXT = "NEXT ";
    public const string ACTIVITY = "activity";

    public const string KEY_TUTORIAL = "StickClashTutorial";
    public const string KEY_CHARACTER_LEVEL = "StickClashCharacterLevel";
    public const string KEY_CHARACTER_EXP = "StickClashCharacterExp";

    /// <summary>Steps of a level; the last one is the boss.</summary>
    public const int AMOUNT_STEP = 3;
    public const int STRENGTH_PER_LEVEL = 10;
    /// <summary>Levels a rewarded ad adds to the fighter.</summary>
    public const int VALUE_UPGRADE = 2;
    public const int COIN_UPGRADE_PER_LEVEL = 50;
    public const int COIN_PER_LEVEL = 100;
    public const int EXP_PER_LEVEL = 100;
    public const int EXP_PER_ENEMY_LEVEL = 100;
}
