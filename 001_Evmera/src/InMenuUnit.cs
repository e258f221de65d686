/*
 * Holds one serialized in-menu configuration and exposes it through BaseUnit overrides, always
 * reporting the InMenu unit type.
 */
using UnityEngine;

namespace Evmera
{
    public sealed class InMenuUnit : BaseUnit
    {
        [SerializeField] private AdUnit.InMenuUnitConfiguration configuration;

        public AdUnit.InMenuUnitConfiguration InMenuConfiguration { get => configuration; internal set => configuration = value; }
        /// <summary>
        /// Backed by the same field as InMenuConfiguration, so an internal set changes what this
        /// returns.
        /// </summary>
        public override AdUnit.UnitConfiguration Configuration => configuration;
        public override AdUnit.UnitType UnitType => AdUnit.UnitType.InMenu;
    }
}
