// Stand-in for Unity's Shader (the host engine is not rebuilt): a blank placeholder by name.
namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>Unity's Geometry queue.</summary>
        public int renderQueue => 2000;

        public static Shader Find(string name) => new Shader { name = name };
    }
}
