// Stand-in for Unity IAP (a billing service, not rebuilt): initialises the stand-in store with the
// products asked for. Every purchase is declined unless a test called ApproveNextPurchase first.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        internal static bool nextPurchaseApproved;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            StandInStore store = new StandInStore(listener, builder.products);
            listener.OnInitialized(store, store);
        }

        /// <summary>A test's own call: the next purchase is paid instead of declined.</summary>
        public static void ApproveNextPurchase()
        {
            nextPurchaseApproved = true;
        }
    }
}
