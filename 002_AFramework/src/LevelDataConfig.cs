/// <summary>
/// The level chosen to play, 1-based.
/// </summary>
public class LevelDataConfig : SingletonMonoBehaviour<LevelDataConfig>
{
    public int levelIndex;
}
