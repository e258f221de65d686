// Stand-in for Unity IAP: the store's price for a product. The stand-in store has no price list,
// so both strings are empty.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString { get; } = "";

        public string isoCurrencyCode { get; } = "";
    }
}
