/// <summary>
/// The home screen; reward items fly over it.
/// </summary>
public class HomeScreen : SingletonMonoBehaviour<HomeScreen>
{
}
