/*
 * Serializable settings for bending an ad surface: whether to bend, a radius, a concave or convex
 * direction, and an X or Y bend axis.
 */
using UnityEngine;

namespace Evmera.AdUnit
{
    [System.Serializable]
    public class BendSettings
    {
        public enum BendAxis
        {
            X,
            Y
        }

        public enum ConcaveConvex
        {
            Concave,
            Convex
        }
        
        [SerializeField] public bool BuildState = false;
        [SerializeField] public float Radius = 25;
        [SerializeField] public ConcaveConvex ConcaveOrConvex = ConcaveConvex.Concave;
        /// <summary>
        /// By default the bend is concave on X, with both Bend and BuildState off.
        /// </summary>
        [SerializeField] public BendAxis Axis = BendAxis.X;
        [SerializeField] public bool Bend = false;
    }
}
