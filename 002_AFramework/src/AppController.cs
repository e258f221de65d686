/// <summary>
/// The app's constant data: the player skins and the skills.
/// </summary>
public class AppController : SingletonMonoBehaviour<AppController>
{
    public ConstData constData;
}
