using Evmera.Framework;
using Evmera.Utility;

namespace Evmera.Core2
{
	internal class ViewFactory : IFactory<IAdEvents, RatioEntry>
	{
		/// <summary>
		/// Hands the ratio straight to CreateView and returns its result unchanged.
		/// </summary>
		public IAdEvents Create(RatioEntry size)
		{
			return ViewFactory.CreateView(size);
		}

		private static IAdEvents CreateView(RatioEntry size)
		{
			return null;
		}
	}
}
