using System;
using Evmera.AdUnit.Renderer;
using UnityEngine;

namespace Evmera.Core3
{
    // Token: 0x02000114 RID: 276
    internal interface IDataProcessor
    {
        // Token: 0x060006CA RID: 1738
        void ProcessSamples(int[] frames, Action<float[], bool> onProcessed);
    }
}
