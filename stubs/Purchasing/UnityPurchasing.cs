// Stand-in for Unity IAP (a billing service, not rebuilt): initialises the stand-in store with the
// products asked for, each priced as a test's SetPrice gave it. Every purchase is declined unless a
// test called ApproveNextPurchase first.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        internal static bool nextPurchaseApproved;

        internal static readonly Dictionary<string, ProductMetadata> prices = new Dictionary<string, ProductMetadata>();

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

        /// <summary>A test's own call: the store's price and currency for a product, by its store id.</summary>
        public static void SetPrice(string storeSpecificId, string localizedPriceString, string isoCurrencyCode)
        {
            prices[storeSpecificId] = new ProductMetadata(localizedPriceString, isoCurrencyCode);
        }
    }
}
