using Evmera.Core3;
using UnityEngine;

namespace Evmera.Compute
{
    /// <summary>
    /// One frame's measure of the drawn ads: their buffer of samples (one per ad) and the ads in
    /// its order.
    /// </summary>
    internal class RenderSnapshot
    {
        public RenderSnapshot(AdBase[] ads)
        {
            Ads = ads;
            Buffer = new ComputeBuffer(Mathf.Max(1, ads.Length), sizeof(float));
        }

        public AdBase[] Ads { get; }

        public ComputeBuffer Buffer { get; }

        public void Release()
        {
            Buffer.Release();
        }
    }
}
