// A plain stand-in for the Unity engine: 2D colliders and queries in world coordinates (no transforms).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        // The collider's points in world coordinates; a polygon is closed, an edge is not.
        internal Vector2[] path = new Vector2[0];
        private bool closed => this is PolygonCollider2D;

        public Bounds bounds => new Bounds
        {
            center = new Vector2((path.Min(p => p.x) + path.Max(p => p.x)) / 2, (path.Min(p => p.y) + path.Max(p => p.y)) / 2)
        };

        public Vector2 ClosestPoint(Vector2 position)
        {
            if (Contains(position))
                return position;
            Vector2 closest = path[0];
            foreach (Vector2[] segment in Segments())
            {
                Vector2 a = segment[0], d = segment[1] - a;
                float length = d.x * d.x + d.y * d.y;
                float t = length == 0 ? 0 : Mathf.Clamp(((position.x - a.x) * d.x + (position.y - a.y) * d.y) / length, 0, 1);
                Vector2 point = a + d * t;
                if (Vector2.Distance(point, position) < Vector2.Distance(closest, position))
                    closest = point;
            }
            return closest;
        }

        private IEnumerable<Vector2[]> Segments()
        {
            int count = closed ? path.Length : path.Length - 1;
            for (int i = 0; i < count; i++)
                yield return new[] { path[i], path[(i + 1) % path.Length] };
        }

        // Ray casting: a point inside a polygon; an edge holds none.
        private bool Contains(Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = path.Length - 1; closed && i < path.Length; j = i++)
                if ((path[i].y > p.y) != (path[j].y > p.y) && p.x < (path[j].x - path[i].x) * (p.y - path[i].y) / (path[j].y - path[i].y) + path[i].x)
                    inside = !inside;
            return inside;
        }

        private static float Cross(Vector2 o, Vector2 a, Vector2 b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);

        // A vertex of one inside the other, or two edges crossing.
        internal bool Overlaps(Collider2D other) =>
            path.Any(other.Contains) || other.path.Any(Contains) ||
            Segments().Any(s => other.Segments().Any(t =>
                Cross(s[0], s[1], t[0]) * Cross(s[0], s[1], t[1]) < 0 && Cross(t[0], t[1], s[0]) * Cross(t[0], t[1], s[1]) < 0));

        internal static IEnumerable<Collider2D> OnLayers(int layerMask) =>
            GameObject.Active<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0);
    }

    public class PolygonCollider2D : Collider2D
    {
        // Only one path is kept.
        public int pathCount { get; set; } = 1;

        /// <summary>
        /// The index is ignored, so each call replaces the one path, whereas Unity sets the path
        /// with that number.
        /// </summary>
        public void SetPath(int index, Vector2[] points) => path = points;

        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            int count = 0;
            // The filter's useTriggers is never read, unlike Unity, where it decides whether
            // trigger colliders are counted.
            foreach (Collider2D other in OnLayers(contactFilter.layerMask))
                if (other != this && count < results.Length && Overlaps(other))
                    results[count++] = other;
            return count;
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points
        {
            get => path;
            set => path = value;
        }
    }

    public struct ContactFilter2D
    {
        public bool useTriggers;
        internal int layerMask;

        public void SetLayerMask(int layerMask) => this.layerMask = layerMask;
    }

    public static class LayerMask
    {
        private static readonly List<string> layers = new List<string> { "Default" };

        // A name gets its number on first use.
        public static int NameToLayer(string layerName)
        {
            // Unity gives -1 for a layer name not defined in the project instead of adding it.
            if (!layers.Contains(layerName))
                layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Collider2D.OnLayers(layerMask).FirstOrDefault(c => Vector2.Distance(c.ClosestPoint(point), point) <= radius);
    }
}
