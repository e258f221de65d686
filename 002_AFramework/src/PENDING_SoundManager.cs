// Placeholder until issue 4 (Level session) lands SoundManager: only the members the stick-clash
// mode calls.
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public const string CONGRATS = "congrats";
    public const string LOSE = "lose";

    public void PlaySound(string soundName)
    {
    }
}
