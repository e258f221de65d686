using Evmera.Core2;
using Evmera.Framework;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// One unit in an ad request: its id, type, ratio, render type, the size its ads are drawn
    /// at and what its ads may do.
    /// </summary>
    internal struct UnitData
    {
        public int adUnitId { get; private set; }
        public string unitType { get; private set; }
        public string ratio { get; private set; }
        public string renderType { get; private set; }
        public int width { get; private set; }
        public int height { get; private set; }
        public bool allowInteraction { get; private set; }
        public bool allowAnimation { get; private set; }

        public UnitData(BaseUnit unit) : this()
        {
            RatioEntry size = UnitRatios.GetRatioForUnit(unit, null);
            adUnitId = unit.Id;
            unitType = unit.UnitType.ToString();
            ratio = unit.Settings.Ratio.ToString();
            renderType = unit.Settings.RenderType.ToString();
            width = size.Value.Width;
            height = size.Value.Height;
            allowInteraction = unit.Configuration.Behavior.AllowInteraction;
            allowAnimation = unit.Configuration.Behavior.AllowAnimation;
        }
    }
}
