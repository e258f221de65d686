/// <summary>
/// The game's global data, reached from anywhere: the levels' progress.
/// </summary>
public class DataGlobal : SingletonMonoBehaviour<DataGlobal>
{
    public LevelsProgressData LevelData = new LevelsProgressData();
}
