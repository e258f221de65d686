/// <summary>
/// The magnet that flies in when an ad gives one; it goes away once its flight has played.
/// </summary>
public class FlyingMagnet : SingletonMonoBehaviour<FlyingMagnet>
{
    public void DeactiveFlyingMagnet()
    {
        gameObject.SetActive(false);
    }
}
