// Stand-in for Unity IAP: collects the products the game asks the store for.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public void AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeSpecificId = storeIDs != null ? storeIDs.For(GooglePlay.Name) ?? id : id;
            // The product type is ignored in this stub, unlike Unity IAP, which keeps it in the
            // product definition.
            products.Add(new ProductDefinition(id, storeSpecificId));
        }
    }
}
