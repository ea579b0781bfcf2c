// Stand-in for the Unity engine (UnityEngine): box colliders, rigidbodies as state, trigger and
// collision messages after each fixed step, and raycasts with texture coordinates. No forces.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 boxCenter { get { return Vector3.zero; } }
        internal virtual Vector3 boxSize { get { return Vector3.one; } }

        /// <summary>
        /// Contacts are tested against this axis-aligned box around the rotated collider, so
        /// rotated colliders can report overlaps that Unity's exact box test would not.
        /// </summary>
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                Vector3 p = transform.TransformPoint(boxCenter + Vector3.Scale(boxSize, corner));
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 boxCenter { get { return center; } }
        internal override Vector3 boxSize { get { return size; } }
    }

    /// <summary>
    /// A mesh collider is treated as a unit cube at its transform, not as the shape of any mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Vector2 textureCoord;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Reset() { contacts.Clear(); }

        static bool Live(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

        internal static void Step()
        {
            Collider[] all = Object.FindObjectsOfType<Collider>().Where(Live).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            var boxes = all.Select(c => { c.WorldBox(out Vector3 mn, out Vector3 mx); return (mn, mx); }).ToArray();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra != null && ra == rb) continue;
                    bool trigger = (a.isTrigger || b.isTrigger) && (ra != null || rb != null);
                    bool collision = !a.isTrigger && !b.isTrigger && ((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic));
                    var (amin, amax) = boxes[i];
                    var (bmin, bmax) = boxes[j];
                    if ((trigger || collision) && amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z)
                        now.Add((a, b));
                }
            foreach (var pair in now) Send(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToArray()) Send(pair, "Exit");
            contacts = now;
        }

        static void Send((Collider a, Collider b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            if (!Live(pair.a) || !Live(pair.b)) return;
            if (trigger)
            {
                pair.a.gameObject.SendMessage("OnTrigger" + phase, pair.b);
                pair.b.gameObject.SendMessage("OnTrigger" + phase, pair.a);
            }
            else
            {
                pair.a.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = pair.b });
                pair.b.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = pair.a });
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(Live))
            {
                Transform t = c.transform;
                Vector3 o = t.InverseTransformPoint(origin), d = t.InverseTransformPoint(origin + dir) - o;
                Vector3 lo = c.boxCenter - c.boxSize * 0.5f, hi = c.boxCenter + c.boxSize * 0.5f;
                float enter = float.MinValue, exit = float.MaxValue;
                int face = -1;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float ok = Get(o, k), dk = Get(d, k);
                    if (Mathf.Abs(dk) < 1e-9f) { miss = ok < Get(lo, k) || ok > Get(hi, k); continue; }
                    float t1 = (Get(lo, k) - ok) / dk, t2 = (Get(hi, k) - ok) / dk;
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > enter) { enter = t1; face = k; }
                    exit = Mathf.Min(exit, t2);
                }
                if (miss || face < 0 || enter > exit || enter < 0 || enter >= best) continue;
                best = enter;
                Vector3 p = o + d * enter, n = new Vector3((p.x - lo.x) / c.boxSize.x, (p.y - lo.y) / c.boxSize.y, (p.z - lo.z) / c.boxSize.z);
                // Texture coordinates come from the hit position across the box face, not from
                // mesh UVs as in Unity.
                Vector2 uv = face == 0 ? new Vector2(n.z, n.y) : face == 1 ? new Vector2(n.x, n.z) : new Vector2(n.x, n.y);
                hitInfo = new RaycastHit { collider = c, point = origin + dir * enter, distance = enter, textureCoord = c is MeshCollider ? uv : Vector2.zero };
            }
            return hitInfo.collider != null;
        }

        static float Get(Vector3 v, int k) { return k == 0 ? v.x : k == 1 ? v.y : v.z; }
    }
}
