// Stand-in for Unity IAP: the game's answer to a successful purchase.
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete
    }
}
