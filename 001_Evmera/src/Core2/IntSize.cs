namespace Evmera.Core2
{
    /// <summary>
    /// A size in whole pixels.
    /// </summary>
    internal struct IntSize
    {
        public int Width;

        public int Height;

        public IntSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public bool IsEmpty => Width <= 0 || Height <= 0;
    }
}
