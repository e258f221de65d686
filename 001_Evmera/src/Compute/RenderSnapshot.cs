using System;
using Evmera.Core;
using Evmera.Core3;
using UnityEngine;

namespace Evmera.Compute
{
    /// <summary>
    /// One frame's measure of the drawn ads: the buffer the GPU fills with one value per ad (the
    /// share of its pixels covered), read back to process it.
    /// </summary>
    internal class RenderSnapshot : IDataProcessor
    {
        private RenderBufferBase readback;

        public RenderSnapshot(AdBase[] ads)
        {
            Ads = ads;
            Buffer = new ComputeBuffer(Mathf.Max(1, ads.Length), sizeof(float));
        }

        public AdBase[] Ads { get; }

        public ComputeBuffer Buffer { get; }

        /// <summary>
        /// Reads the buffer back; the frames are those of the snapshots taken until now.
        /// </summary>
        public void ProcessSamples(int[] frames, Action<float[], bool> onProcessed)
        {
            readback = ReadbackFactory.Create();
            readback.ReadBack(Buffer, onProcessed);
        }

        public void Release()
        {
            if (readback != null)
            {
                readback.Release();
            }
            Buffer.Release();
        }
    }
}
