using System;
using System.Collections.Generic;
using Evmera.AdUnit.Renderer;
using UnityEngine;

namespace Evmera.Core3
{
    // Token: 0x02000115 RID: 277
    internal interface IRendererPool
    {
        // Token: 0x060006CB RID: 1739
        List<UnitRenderer> ActiveRenderers();

        // Token: 0x060006CC RID: 1740
        void DrawRenderers(List<UnitRenderer> drawn, Camera camera);

        // Token: 0x060006CD RID: 1741
        void RequestContexts(Action<IEnumerable<AdBase>> onFillProvided);

        // Token: 0x060006CE RID: 1742
        void Flush();

        // Token: 0x060006CF RID: 1743
        void ReleaseAll();
    }
}
