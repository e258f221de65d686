// Stand-ins for Unity's assets (the host engine is not rebuilt): blank placeholders.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class ParticleSystem : Component
    {
    }
}
