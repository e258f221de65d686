/// <summary>
/// The "level complete" text shown on a win.
/// </summary>
public class txt_Complance : SingletonMonoBehaviour<txt_Complance>
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
