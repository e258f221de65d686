// Stand-in for the parts of the Game2DWaterKit asset that the project's files name and do not
// ship: settings types held in its parameter structs.
using System;

namespace Game2DWaterKit.Rendering
{
    [Serializable]
    public struct WaterRenderingModeParameters
    {
    }
}

namespace Game2DWaterKit.Ripples.Effects
{
    [Serializable]
    public struct WaterRipplesSoundEffectParameters
    {
    }
}
