// Stand-in for Unity's ComputeBuffer (the host engine is not rebuilt): a blank placeholder, as
// there is no GPU.
namespace UnityEngine
{
    public class ComputeBuffer
    {
    }
}
