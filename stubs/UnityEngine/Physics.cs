// Stand-in for the Unity engine: colliders, Rigidbody and Physics (axis-aligned bounds, rays, trigger/collision messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public class Collider : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }
        public Bounds bounds
        {
            get
            {
                var lb = LocalBox();
                var m = transform.localToWorldMatrix;
                var b = new Bounds(m.MultiplyPoint3x4(lb.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var c = lb.center + Vector3.Scale(lb.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    b.Encapsulate(m.MultiplyPoint3x4(c));
                }
                return b;
            }
        }
        /// <summary>
        /// The test uses the collider's world axis-aligned box, so a rotated box is hit wherever
        /// its enclosing box is. The normal is always the reversed ray direction, not the surface
        /// normal Unity reports. A ray that starts inside gives a hit at distance 0, whereas
        /// Unity's physics raycasts skip colliders that contain the origin.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float d;
            var b = bounds;
            if (!b.IntersectRay(ray, out d) || d > maxDistance) return false;
            if (b.Contains(ray.origin)) d = 0f;
            var p = ray.GetPoint(d);
            hitInfo = new RaycastHit { collider = this, distance = d, point = p, normal = -ray.direction };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBox() { return new Bounds(center, size); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider thisCollider { get; set; }
        public Collider otherCollider { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static bool queriesHitTriggers { get; set; } = true;
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Live()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled);
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Live())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                if (c.isTrigger && (q == QueryTriggerInteraction.Ignore || (q == QueryTriggerInteraction.UseGlobal && !queriesHitTriggers))) continue;
                if (c.Raycast(ray, out var h, maxDistance)) hits.Add(h);
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask, q);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, q);
        }

        // trigger and collision messages from overlapping bounds; one side needs a Rigidbody, as in Unity
        internal static void FixedStep(float dt)
        {
            var cols = Live().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || ignored.Contains((a, b))) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var p in now)
                Notify(p.Item1, p.Item2, contacts.Contains(p) || contacts.Contains((p.Item2, p.Item1)) ? "Stay" : "Enter");
            foreach (var p in contacts.ToArray())
                if (!now.Contains(p) && !now.Contains((p.Item2, p.Item1)) && p.Item1 != null && p.Item2 != null) Notify(p.Item1, p.Item2, "Exit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Notify(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTrigger" + phase, b);
                if (a != null && b != null) Send(b.gameObject, "OnTrigger" + phase, a);
            }
            else
            {
                Send(a.gameObject, "OnCollision" + phase, MakeCollision(a, b));
                if (a != null && b != null) Send(b.gameObject, "OnCollision" + phase, MakeCollision(b, a));
            }
        }
        static Collision MakeCollision(Collider self, Collider other)
        {
            var p = other.bounds.ClosestPoint(self.bounds.center);
            return new Collision
            {
                collider = other,
                relativeVelocity = (other.attachedRigidbody != null ? other.attachedRigidbody.velocity : Vector3.zero) - (self.attachedRigidbody != null ? self.attachedRigidbody.velocity : Vector3.zero),
                contacts = new[] { new ContactPoint { point = p, normal = (self.bounds.center - p).normalized, thisCollider = self, otherCollider = other } }
            };
        }
        static void Send(GameObject g, string message, object arg)
        {
            if (g == null || g.destroyed) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Engine.SendUserMessage(mb, message, arg);
        }
        internal static void Reset() { contacts.Clear(); ignored.Clear(); }
    }
}
