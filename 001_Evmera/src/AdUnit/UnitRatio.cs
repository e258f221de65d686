/*
 * Four aspect-ratio classes for an ad unit, from box to wide landscape.
 */
namespace Evmera.AdUnit
{
    public enum UnitRatio
    {
        Box,
        Portrait,
        Landscape,
        WideLandscape
    }
}
