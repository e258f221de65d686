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
    }
}
