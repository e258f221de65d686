// Stand-in for Unity IAP: the kinds of product the game sells.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        NonConsumable,
        Subscription
    }
}
