/*
 * One visibility measurement: visible flag, sizes, quality factor, timestamp and visible
 * rectangle.
 */
namespace Evmera.Checks.WebAnalytics
{
    internal struct VisibilityCheckData
    {
        public bool isVisible;
        public double viewedSize;
        public double exposedArea;
        public double qualityFactor;
        public double timestamp;
        public VisibleRect visibleRect;
    }
}
