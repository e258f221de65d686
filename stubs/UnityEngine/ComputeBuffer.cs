// Stand-in for Unity's ComputeBuffer (the host engine is not rebuilt): there is no GPU, so the
// buffer keeps in memory what it was given; its native pointer is that memory, pinned.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class ComputeBuffer
    {
        private Array data;
        private GCHandle pinned;

        public ComputeBuffer()
        {
        }

        public ComputeBuffer(int count, int stride)
        {
            this.count = count;
            this.stride = stride;
            data = new float[count];
        }

        public int count { get; }

        public int stride { get; }

        public bool IsValid() => data != null;

        public void SetData(Array values)
        {
            Array.Copy(values, data, Math.Min(data.Length, values.Length));
        }

        public void GetData(Array values)
        {
            Array.Copy(data, values, Math.Min(data.Length, values.Length));
        }

        public IntPtr GetNativeBufferPtr()
        {
            if (!pinned.IsAllocated)
            {
                pinned = GCHandle.Alloc(data, GCHandleType.Pinned);
            }
            return pinned.AddrOfPinnedObject();
        }

        public void Release()
        {
            if (pinned.IsAllocated)
            {
                pinned.Free();
            }
            data = null;
        }
    }
}
