// Stand-in for Unity IAP: a product of the store; it has a receipt once a purchase of it succeeded.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        public ProductDefinition definition { get; }

        public ProductMetadata metadata { get; }

        public bool availableToPurchase { get; } = true;

        public bool hasReceipt { get; internal set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = UnityPurchasing.prices.TryGetValue(definition.storeSpecificId, out ProductMetadata price) ? price : new ProductMetadata("", "");
        }
    }
}
