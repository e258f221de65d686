// Stand-in for Unity IAP: the store's price for a product, as the store gives it; both strings are
// empty for a product the store has no price for.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString { get; }

        public string isoCurrencyCode { get; }

        internal ProductMetadata(string localizedPriceString, string isoCurrencyCode)
        {
            this.localizedPriceString = localizedPriceString;
            this.isoCurrencyCode = isoCurrencyCode;
        }
    }
}
