// Stand-in for Unity's Bounds (the host engine is not rebuilt): an axis-aligned box.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; set; }

        public Vector3 size { get; set; }

        public Vector3 extents => size / 2f;

        public Vector3 min => center - extents;

        public Vector3 max => center + extents;
    }
}
