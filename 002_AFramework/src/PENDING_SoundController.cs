// Placeholder until issue 4 (Level session) lands SoundController: only the members the
// stick-clash mode calls.
public class SoundController : SingletonMonoBehaviour<SoundController>
{
    public void PlaySoundClickButton()
    {
    }
}
