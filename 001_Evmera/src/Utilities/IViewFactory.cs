using Evmera.AdDebug.Views;
using UnityEngine;

namespace Evmera.Utilities
{
    // Token: 0x020001A3 RID: 419
    internal interface IViewFactory
    {
        // Token: 0x06000A75 RID: 2677
        IExpandable BuildExpandable(GameObject gameObject);
    }
}
