using UnityEngine;

namespace Evmera.Utilities
{
    // Token: 0x02000182 RID: 386
    internal interface IViewPanel
    {
        // Token: 0x060009A8 RID: 2472
        string Caption();

        // Token: 0x060009A9 RID: 2473
        bool IsInteractable();

        // Token: 0x060009AA RID: 2474
        void Open();

        // Token: 0x060009AB RID: 2475
        void Dismiss();

        // Token: 0x060009AC RID: 2476
        void Refresh();
    }
}
