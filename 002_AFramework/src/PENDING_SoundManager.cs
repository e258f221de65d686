public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public void Vibration(int type)
    {
    }

    public void PlaySfx(SfxType type)
    {
    }
}
