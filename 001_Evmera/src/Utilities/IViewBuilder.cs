using System.Runtime.InteropServices;
using Evmera.AdDebug.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.Utilities
{
    // Token: 0x020001A2 RID: 418
    internal interface IViewBuilder
    {
        // Token: 0x06000A6A RID: 2666
        Camera ViewCamera();

        // Token: 0x06000A6B RID: 2667
        Text TitleLabel();

        // Token: 0x06000A6C RID: 2668
        GameObject SpawnObject(string name, [Optional] GameObject parent);

        // Token: 0x06000A6D RID: 2669
        void DestroyObject(GameObject gameObject);

        // Token: 0x06000A6E RID: 2670
        void Attach(GameObject gameObject);

        // Token: 0x06000A6F RID: 2671
        Image FindImage(GameObject gameObject);

        // Token: 0x06000A70 RID: 2672
        DebugButton CreateDebugButton(GameObject parent, string title);

        // Token: 0x06000A71 RID: 2673
        Text CreateLabel(GameObject parent, string text);

        // Token: 0x06000A72 RID: 2674
        VerticalLayoutGroup GetLayout(GameObject gameObject);

        // Token: 0x06000A73 RID: 2675
        void Detach(GameObject gameObject);

        // Token: 0x06000A74 RID: 2676
        VerticalLayoutGroup GetContentLayout(GameObject gameObject);
    }
}
