/*
 * Holds one serialized in-play configuration and exposes it through BaseUnit overrides, always
 * reporting the InPlay unit type.
 */
using UnityEngine;

namespace Evmera
{
    public sealed class InPlayUnit : BaseUnit
    {
        [SerializeField] private AdUnit.InPlayUnitConfiguration configuration;

        public AdUnit.InPlayUnitConfiguration InPlayConfiguration { get => configuration; internal set => configuration = value; }
        /// <summary>
        /// Backed by the same field as InPlayConfiguration, so an internal set changes what this
        /// returns.
        /// </summary>
        public override AdUnit.UnitConfiguration Configuration => configuration;
        public override AdUnit.UnitType UnitType => AdUnit.UnitType.InPlay;
    }
}
