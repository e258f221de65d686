// Stand-in for Unity IAP: the Apple store extension (restoring bought products).
using System;

namespace UnityEngine.Purchasing
{
    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }
}
