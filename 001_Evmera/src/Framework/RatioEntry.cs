/*
 * Pairs a width-and-height size with an integer scale; the constructor sets both.
 */
using Evmera.Core2;

namespace Evmera.Framework
{
	internal struct RatioEntry
	{
		public IntSize Value;

		public int Scale;

		public RatioEntry(int width, int height, int scale) : this()
		{
			Value = new IntSize(width, height);
			Scale = scale;
		}
	}
}
