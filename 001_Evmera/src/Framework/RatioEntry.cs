using Evmera.Core2;

namespace Evmera.Framework
{
	internal struct RatioEntry
	{
		public IntSize Value;

		public int Scale;

		/// <summary>
		/// The constructor arguments are not stored; Value and Scale stay zero.
		/// </summary>
		public RatioEntry(int width, int height, int scale) : this()
		{
		}
	}
}
