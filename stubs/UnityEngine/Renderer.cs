// Stand-ins for Unity's renderers (the host engine is not rebuilt): they keep what is set on them
// (sprite, colour, flip, sorting, enabled, material, line positions) and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        // The copy of the shared material that `material` made for this renderer alone.
        private Material instance;

        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial { get; set; }

        /// <summary>This renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (instance == null || sharedMaterial != instance)
                {
                    instance = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
                    sharedMaterial = instance;
                }
                return instance;
            }
            set => sharedMaterial = instance = value;
        }
    }

    public enum SpriteDrawMode
    {
        Simple = 0,
        Sliced = 1,
        Tiled = 2
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        public bool flipX { get; set; }

        public bool flipY { get; set; }

        public SpriteDrawMode drawMode { get; set; }

        /// <summary>The drawn size in a sliced or tiled draw mode.</summary>
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteMask : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        private List<Vector3> positions = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };

        public int positionCount
        {
            get => positions.Count;
            set
            {
                while (positions.Count > value)
                {
                    positions.RemoveAt(positions.Count - 1);
                }
                while (positions.Count < value)
                {
                    positions.Add(Vector3.zero);
                }
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Count)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }
}
