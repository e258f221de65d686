// Stand-ins for Unity's Mesh and MeshFilter (the host engine is not rebuilt): blank placeholders.
namespace UnityEngine
{
    public class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
    }
}
