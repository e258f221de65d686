// Stand-in for Unity's Material (the host engine is not rebuilt): it keeps its shader, render
// queue and the properties set on it by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();
        private int queue = -1;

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

        private T Get<T>(string name, T unset = default) => properties.TryGetValue(name, out object value) && value is T typed ? typed : unset;
    }
}
