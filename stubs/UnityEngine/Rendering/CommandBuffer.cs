// Stand-ins for Unity's GPU command buffers and readback (UnityEngine.Rendering; the host engine
// is not rebuilt): there is no GPU, so a buffer keeps the commands it was given and a readback
// hands back what the buffer it reads holds.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
        /// <summary>The blits queued: source, destination and material.</summary>
        public List<(Texture source, Texture dest, Material mat)> Blits { get; } = new List<(Texture, Texture, Material)>();

        public void Blit(Texture source, Texture dest, Material mat)
        {
            Blits.Add((source, dest, mat));
        }

        public void Release()
        {
            Blits.Clear();
        }
    }

    public struct AsyncGPUReadbackRequest
    {
        internal Array data;

        public bool done => true;

        public bool hasError => data == null;

        /// <summary>The data read (Unity hands a NativeArray, the stand-in an array).</summary>
        public T[] GetData<T>() => (T[])data;
    }

    public static class AsyncGPUReadback
    {
        /// <summary>Reads the buffer at once: with no GPU the data is already there.</summary>
        public static AsyncGPUReadbackRequest Request(ComputeBuffer src, Action<AsyncGPUReadbackRequest> callback)
        {
            float[] values = null;
            if (src != null && src.IsValid())
            {
                values = new float[src.count];
                src.GetData(values);
            }
            var request = new AsyncGPUReadbackRequest { data = values };
            callback?.Invoke(request);
            return request;
        }
    }
}
