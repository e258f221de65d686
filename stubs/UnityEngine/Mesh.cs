// Stand-ins for Unity's Mesh and MeshFilter (the host engine is not rebuilt): a mesh keeps its
// vertices, a filter its mesh; nothing is drawn.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];

        public int vertexCount => vertices.Length;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }
}
