/// <summary>
/// Holds the environment config of the levels' maps.
/// </summary>
public class OilManager : SingletonMonoBehaviour<OilManager>
{
    public EnvirConfigController envirConfigControllerWithSetting_SO;
}
