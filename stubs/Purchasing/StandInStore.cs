// Stand-in for Unity IAP: the store itself. It declines every purchase (PaymentDeclined) unless a
// test approved it with UnityPurchasing.ApproveNextPurchase; a paid product gets a receipt and goes
// to the listener's ProcessPurchase. Restoring hands the products with receipts over again.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    internal class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;

        public ProductCollection products { get; } = new ProductCollection();

        internal StandInStore(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            foreach (ProductDefinition definition in definitions)
            {
                products.all.Add(new Product(definition));
            }
        }

        public void InitiatePurchase(Product product)
        {
            if (!UnityPurchasing.nextPurchaseApproved)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            UnityPurchasing.nextPurchaseApproved = false;
            product.hasReceipt = true;
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : class
        {
            return this as T;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            callback(true);
            foreach (Product product in products.all.FindAll(p => p.hasReceipt))
            {
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}
