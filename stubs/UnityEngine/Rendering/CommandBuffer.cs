// Stand-ins for Unity's GPU command buffers and readback (UnityEngine.Rendering; the host engine
// is not rebuilt): there is no GPU, so a command draws nothing.
namespace UnityEngine.Rendering
{
    public class CommandBuffer
    {
        public void Blit(Texture source, Texture dest, Material mat)
        {
        }
    }

    public struct AsyncGPUReadbackRequest
    {
    }
}
