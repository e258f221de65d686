/// <summary>
/// The special pack on sale: once bought, the player owns it.
/// </summary>
public class SpecialModule : Singleton<SpecialModule>
{
    public void PurchaseSucceed()
    {
        Singleton<FullEnergyController>.Instance.SetAlreadySpecialPack(true);
    }
}
