/// <summary>
/// The fight's run counter and the challenge setting the fighters read (a challenge may name the
/// character and skin to fight as).
/// </summary>
public class ApiController : SingletonMonoBehaviour<ApiController>
{
    public static ApiController Ins => Instance;

    public int currentLvNumberFight360;

    public ChallengeSetting challengeSetting = new ChallengeSetting();
}
