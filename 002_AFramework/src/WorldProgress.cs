/// <summary>
/// The player's progress on the world map: the level reached.
/// </summary>
public class WorldProgress : SingletonMonoBehaviour<WorldProgress>
{
    public int level;
}
