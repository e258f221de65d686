// Stand-ins for Unity's 2D colliders and contacts (the host engine is not rebuilt): each shape
// has world bounds, the box around its points placed by the transform, that Physics2D queries
// test; the host dispatches contacts between them with Engine.Touch/Untouch.
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        public Vector2 offset { get; set; }

        public Bounds bounds => WorldBounds();

        internal virtual Bounds WorldBounds()
        {
            Vector3[] world = Shape().Select(p => transform.TransformPoint(offset + p)).ToArray();
            var min = new Vector3(world.Min(p => p.x), world.Min(p => p.y), transform.position.z);
            var max = new Vector3(world.Max(p => p.x), world.Max(p => p.y), transform.position.z);
            return new Bounds((min + max) / 2f, max - min);
        }

        // The shape's points, in the collider's space before its offset.
        internal virtual Vector2[] Shape() => new[] { Vector2.zero };

        internal static Vector2[] Box(Vector2 size)
        {
            Vector2 half = size / 2f;
            return new[] { -half, half, new Vector2(half.x, -half.y), new Vector2(-half.x, half.y) };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Vector2[] Shape() => Box(size);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        // A circle stays round however it turns; its radius grows with the larger scale.
        internal override Bounds WorldBounds()
        {
            Vector3 scale = transform.lossyScale;
            float diameter = 2f * radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
            return new Bounds(transform.TransformPoint(offset), new Vector3(diameter, diameter, 0f));
        }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1f);

        internal override Vector2[] Shape() => Box(size);
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = Box(Vector2.one);

        internal override Vector2[] Shape() => points;
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        internal override Vector2[] Shape() => points;
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D collider, Collider2D otherCollider)
        {
            this.collider = collider;
            this.otherCollider = otherCollider;
        }

        public Collider2D collider { get; }

        public Collider2D otherCollider { get; }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }
}
