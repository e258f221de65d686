/*
 * Factory whose Create ignores the requested size and always returns null.
 */
using Evmera.Framework;
using Evmera.Utility;

namespace Evmera.Core2
{
	internal class ContainerFactory : IFactory<TextureHost, RatioEntry>
	{
		public TextureHost Create(RatioEntry size)
		{
			return null;
		}
    }
}
