/*
 * Separates ad units shown during play from ad units shown in menus.
 */
namespace Evmera.AdUnit
{
    public enum UnitType
    {
        InPlay,
        InMenu
    }
}
