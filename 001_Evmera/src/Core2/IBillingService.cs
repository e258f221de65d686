using System;
using Evmera.Native;
using UnityEngine;

namespace Evmera.Core2
{
    internal interface IBillingService
    {
        string ProductId();

        string StoreName();

        void AddInitializedHandler(Action handler);

        void RemoveInitializedHandler(Action handler);

        void SetPurchaseHandler(Action<string, bool, int, string> p0);

        NativeIABData GetPurchaseData();
    }
}
