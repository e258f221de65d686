// Stand-in for Unity IAP: a product's id and its id in the store.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }

        public string storeSpecificId { get; }

        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }
}
