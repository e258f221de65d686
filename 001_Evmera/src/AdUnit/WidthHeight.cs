/*
 * Two-value selector between the width and the height dimension.
 */
namespace Evmera.AdUnit
{
    public enum WidthHeight
    {
        Width,
        Height
    }
}
