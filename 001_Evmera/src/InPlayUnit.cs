using UnityEngine;

namespace Evmera
{
    /// <summary>
    /// World placement; its settings are stored in the serialized field and reported to shared
    /// placement logic.
    /// </summary>
    public sealed class InPlayUnit : BaseUnit
    {
        [SerializeField] private AdUnit.InPlayUnitConfiguration configuration;

        public AdUnit.InPlayUnitConfiguration InPlayConfiguration { get; internal set; }
        public override AdUnit.UnitConfiguration Configuration { get; }
        public override AdUnit.UnitType UnitType { get; }
    }
}
