/// <summary>
/// The player's current upgrade of each stick character (index 0 StickMan, 1 StickWomen).
/// </summary>
public class ConfigController : SingletonMonoBehaviour<ConfigController>
{
    public int[] currentUpgradePlayer = new int[2];
}
