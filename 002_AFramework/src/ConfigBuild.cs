/// <summary>
/// The settings of this build, among them which ads it shows.
/// </summary>
public class ConfigBuild : SingletonMonoBehaviour<ConfigBuild>
{
    public AdTheme _adTheme;
}
