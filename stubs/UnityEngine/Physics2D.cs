// Stand-in for Unity's Physics2D (the host engine is not rebuilt): queries that test the world
// bounds of the enabled colliders on active objects whose layer is in the mask (triggers
// included, as Unity's queriesHitTriggers default), and the fixed step that moves the bodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        // Every layer but Ignore Raycast, Unity's default mask.
        private const int DefaultRaycastLayers = ~(1 << 2);

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return BoxCast(origin, Vector2.zero, 0f, direction, distance, layerMask);
        }

        /// <summary>The box swept along direction (its angle is not turned): the nearest collider
        /// whose bounds it meets within distance, one it starts in at distance 0.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 dir = direction.normalized;
            var hit = new RaycastHit2D();
            float nearest = distance;
            foreach (Collider2D collider in Colliders(layerMask))
            {
                Bounds b = collider.bounds;
                if (Enter(origin, dir, (Vector2)b.min - size / 2f, (Vector2)b.max + size / 2f, out float t) && t <= nearest)
                {
                    nearest = t;
                    hit = new RaycastHit2D(collider);
                }
            }
            return hit;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return Colliders(layerMask).Where(c => (Closest(c.bounds, point) - point).magnitude <= radius).ToArray();
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        }

        /// <summary>The box is not turned by angle.</summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers)
        {
            Vector2 half = size / 2f;
            return Colliders(layerMask).FirstOrDefault(c =>
            {
                Vector2 gap = Closest(c.bounds, point) - point;
                return Mathf.Abs(gap.x) <= half.x && Mathf.Abs(gap.y) <= half.y;
            });
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return OverlapBox(point, Vector2.zero, 0f, layerMask);
        }

        // Moves the bodies on active objects by one fixed step; Engine.Step calls it after FixedUpdate.
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D body in Engine.Objects.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Rigidbody2D>()).ToList())
            {
                if (!body.destroyed)
                {
                    body.Step(dt);
                }
            }
        }

        private static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            return Engine.Objects.Where(go => go.activeInHierarchy && (layerMask & 1 << go.layer) != 0)
                .SelectMany(go => go.components.OfType<Collider2D>()).Where(c => !c.destroyed && c.enabled).ToList();
        }

        // The point of the bounds nearest to point.
        private static Vector2 Closest(Bounds b, Vector2 point)
        {
            return new Vector2(Mathf.Clamp(point.x, b.min.x, b.max.x), Mathf.Clamp(point.y, b.min.y, b.max.y));
        }

        // Where a ray from origin along dir enters the box from min to max (0 when it starts inside).
        private static bool Enter(Vector2 origin, Vector2 dir, Vector2 min, Vector2 max, out float enter)
        {
            enter = 0f;
            float exit = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                if (Mathf.Abs(dir[axis]) < 1E-06f)
                {
                    if (origin[axis] < min[axis] || origin[axis] > max[axis])
                    {
                        return false;
                    }
                    continue;
                }
                float a = (min[axis] - origin[axis]) / dir[axis];
                float b = (max[axis] - origin[axis]) / dir[axis];
                enter = Mathf.Max(enter, Mathf.Min(a, b));
                exit = Mathf.Min(exit, Mathf.Max(a, b));
            }
            return enter <= exit;
        }
    }

    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }

        public Transform transform => collider != null ? collider.transform : null;
    }
}
