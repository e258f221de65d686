/*
 * Integer rectangle given by an x, y origin plus a width and a height.
 */
namespace Evmera.Checks.WebAnalytics
{
    internal struct VisibleRect
    {
        public int x;
        public int y;
        public int width;
        public int height;
    }
}
