namespace Evmera.Core
{
	/// <summary>
	/// Picks which RenderBufferBase implementation performs GPU readback.
	/// </summary>
	internal static class ReadbackFactory
	{
		internal static RenderBufferBase Create()
		{
			return null;
		}
	}
}
