/*
 * Marks a unit configuration as in-menu, so UnitFactory attaches an InMenuUnit.
 */
using System;

namespace Evmera.AdUnit;

[Serializable]
public sealed class InMenuUnitConfiguration : UnitConfiguration
{
    internal override UnitType GetUnitType()
    {
        return UnitType.InMenu;
    }
}
