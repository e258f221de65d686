/// <summary>
/// The names of the scenes the code loads by name.
/// </summary>
public static class SceneName
{
    public const string MAIN_MENU = "MainMenu";
    public const string SELECT_LEVEL = "SelectLevel";
    public const string STICK_CLASH = "StickClash";
}
