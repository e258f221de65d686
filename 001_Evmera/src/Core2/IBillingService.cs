using System;
using Evmera.Native;
using UnityEngine;

namespace Evmera.Core2
{
    // Token: 0x02000058 RID: 88
    internal interface IBillingService
    {
        // Token: 0x0600023A RID: 570
        string ProductId();

        // Token: 0x0600023B RID: 571
        string StoreName();

        // Token: 0x0600023C RID: 572
        void AddInitializedHandler(Action handler);

        // Token: 0x0600023D RID: 573
        void RemoveInitializedHandler(Action handler);

        // Token: 0x0600023E RID: 574
        void SetPurchaseHandler(Action<string, bool, int, string> p0);

        // Token: 0x0600023F RID: 575
        NativeIABData GetPurchaseData();
    }
}
