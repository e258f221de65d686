// Stand-in for Unity's ComputeBuffer (the host engine is not rebuilt): there is no GPU, so the
// buffer keeps in memory what it was given.
using System;

namespace UnityEngine
{
    public class ComputeBuffer
    {
        private Array data;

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
            data = (Array)values.Clone();
        }

        public void GetData(Array values)
        {
            Array.Copy(data, values, Math.Min(data.Length, values.Length));
        }

        public void Release()
        {
            data = null;
        }
    }
}
