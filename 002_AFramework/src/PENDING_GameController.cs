public class GameController : SingletonMonoBehaviour<GameController>
{
    public const string VibrateKey = "Vibrate";
}
