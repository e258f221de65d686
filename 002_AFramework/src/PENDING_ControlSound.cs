public class ControlSound
{
    public static ControlSound instance { get; } = new ControlSound();

    public void SFX_PurchaseSucceed()
    {
    }
}
