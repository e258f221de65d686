using System;
using Evmera.AdUnit.Renderer;
using UnityEngine;

namespace Evmera.Core3
{
    internal interface IDataProcessor
    {
        void ProcessSamples(int[] frames, Action<float[], bool> onProcessed);
    }
}
