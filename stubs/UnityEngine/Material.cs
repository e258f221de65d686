// Stand-in for Unity's Material (the host engine is not rebuilt): it keeps its shader, render
// queue, its keywords and the properties set on it by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();
        private int queue = -1;
        private HashSet<string> keywords = new HashSet<string>();

        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            queue = source.queue;
            properties = new Dictionary<string, object>(source.properties);
            keywords = new HashSet<string>(source.keywords);
        }

        public Shader shader { get; set; }

        /// <summary>The shader's queue until one is set.</summary>
        public int renderQueue
        {
            get => queue >= 0 ? queue : shader != null ? shader.renderQueue : 2000;
            set => queue = value;
        }

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public Texture mainTexture
        {
            get => Get<Texture>("_MainTex");
            set => properties["_MainTex"] = value;
        }

        public Vector2 mainTextureOffset
        {
            get => Get("_MainTex_Offset", Vector2.zero);
            set => properties["_MainTex_Offset"] = value;
        }

        public Vector2 mainTextureScale
        {
            get => Get("_MainTex_Scale", Vector2.one);
            set => properties["_MainTex_Scale"] = value;
        }

        public void SetFloat(string name, float value) => properties[name] = value;

        public float GetFloat(string name) => Get(name, 0f);

        public void SetColor(string name, Color value) => properties[name] = value;

        public Color GetColor(string name) => Get(name, Color.white);

        public void SetTexture(string name, Texture value) => properties[name] = value;

        public Texture GetTexture(string name) => Get<Texture>(name);

        public void SetVector(string name, Vector4 value) => properties[name] = value;

        public Vector4 GetVector(string name) => Get(name, Vector4.zero);

        public void EnableKeyword(string keyword) => keywords.Add(keyword);

        public void DisableKeyword(string keyword) => keywords.Remove(keyword);

        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);

        /// <summary>
        /// A property that was never set gives the getter's fallback (white for a colour, 0 for a
        /// float, null for a texture). This stub has no shader defaults, unlike Unity, where a new
        /// material starts with its shader's default property values.
        /// </summary>
        private T Get<T>(string name, T unset = default) => properties.TryGetValue(name, out object value) && value is T typed ? typed : unset;
    }
}
