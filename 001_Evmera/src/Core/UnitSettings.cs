using Evmera.AdUnit;

namespace Evmera.Core
{
    /// <summary>
    /// What a unit took from its configuration when it woke: its type, ratio and render type.
    /// </summary>
    internal struct UnitSettings
    {
        public UnitType UnitType;

        public UnitRatio Ratio;

        public RenderType RenderType;

        public UnitSettings(UnitConfiguration configuration)
        {
            UnitType = configuration.GetUnitType();
            Ratio = configuration.Ratio;
            RenderType = configuration.RenderType;
        }
    }
}
