namespace Evmera.Utilities
{
    internal enum ViewMode
    {
        Compact,
        Expanded,
        Fullscreen
    }
}
