/*
 * Marks a unit configuration as in-play, so UnitFactory attaches an InPlayUnit.
 */
using System;

namespace Evmera.AdUnit;

[Serializable]
public class InPlayUnitConfiguration : UnitConfiguration
{
    internal override UnitType GetUnitType()
    {
        return UnitType.InPlay;
    }
}
