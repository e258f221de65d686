using Evmera.Core;
using UnityEngine;

namespace Evmera.Core3
{
    /// <summary>
    /// An ad placed on a unit: the unit, its state and where it was last seen on screen.
    /// </summary>
    internal abstract class AdBase
    {
        public BaseUnit Unit { get; set; }

        public UnitState State { get; set; }

        /// <summary>
        /// The unit's bounds on screen, in pixels, as the last visibility pass found them.
        /// </summary>
        public Rect ScreenRect { get; set; }

        /// <summary>
        /// Share of the unit's drawn pixels covered by something in front of it (0 to 1), as the
        /// last readback of its pixels found.
        /// </summary>
        public float Fill { get; set; }
    }
}
