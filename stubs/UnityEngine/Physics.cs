// Engine stand-in: box colliders as boxes in world space, rigidbodies, triggers, collisions and ray casts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get { return gameObject.GetComponentInParent<Rigidbody>(); }
        }

        internal virtual Bounds LocalBox()
        {
            return new Bounds(Vector3.zero, Vector3.one);
        }

        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBox();
                Vector3 e = local.extents;
                Bounds world = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return bounds.ClosestPoint(position);
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds LocalBox()
        {
            return new Bounds(center, size);
        }
    }

    public partial class Rigidbody : Component
    {
        /// <summary>
        /// Nothing here reads velocity, so bodies never move by themselves, unlike Unity, which
        /// integrates velocity on every physics step.
        /// </summary>
        public Vector3 velocity;
        public bool isKinematic;

        /// <summary>
        /// Sets the transform at once, whereas Unity applies the move to the body during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    /// <summary>
    /// Carries only the other collider, while Unity's Collision also gives contact points, relative
    /// velocity and impulse.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        static readonly HashSet<long> s_Contacts = new HashSet<long>();
        static readonly Dictionary<long, KeyValuePair<Collider, Collider>> s_Pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
        public const int DefaultRaycastLayers = -5;

        internal static void Reset()
        {
            s_Contacts.Clear();
            s_Pairs.Clear();
        }

        static List<Collider> Colliders()
        {
            return Engine.FindAll(typeof(Collider)).Cast<Collider>().ToList();
        }

        // One physics step: sends the trigger and collision messages of the pairs that began or ended touching.
        internal static void Simulate()
        {
            List<Collider> all = Colliders();
            Dictionary<Collider, Bounds> boxes = all.ToDictionary(c => c, c => c.bounds);
            Dictionary<Collider, Rigidbody> bodies = all.ToDictionary(c => c, c => c.attachedRigidbody);
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = bodies[a], rb = bodies[b];
                    // Kinematic flags are not checked, so two kinematic bodies still trade
                    // collision messages here, which Unity does not send for such a pair.
                    if ((ra == null && rb == null) || (ra != null && ra == rb) || !boxes[a].Intersects(boxes[b]))
                    {
                        continue;
                    }
                    long key = Key(a, b);
                    now.Add(key);
                    if (!s_Contacts.Contains(key))
                    {
                        s_Pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
                        entered.Add(s_Pairs[key]);
                    }
                }
            }
            List<KeyValuePair<Collider, Collider>> exited = s_Contacts.Where(k => !now.Contains(k)).Select(k => s_Pairs[k]).ToList();
            s_Contacts.Clear();
            s_Contacts.UnionWith(now);
            // Only enter and exit messages go out, so the Stay messages that Unity sends on each
            // step while a pair keeps touching never arrive.
            foreach (KeyValuePair<Collider, Collider> p in entered)
            {
                Contact(p.Key, p.Value, true);
            }
            foreach (KeyValuePair<Collider, Collider> p in exited)
            {
                if (p.Key != null && p.Value != null && p.Key.gameObject.activeInHierarchy && p.Value.gameObject.activeInHierarchy)
                {
                    Contact(p.Key, p.Value, false);
                }
            }
        }

        static long Key(Collider a, Collider b)
        {
            return ((long)a.m_Id << 32) | (uint)b.m_Id;
        }

        static void Contact(Collider a, Collider b, bool enter)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string message = trigger ? (enter ? "OnTriggerEnter" : "OnTriggerExit") : (enter ? "OnCollisionEnter" : "OnCollisionExit");
            Deliver(a, message, trigger ? (object)b : new Collision { collider = b });
            Deliver(b, message, trigger ? (object)a : new Collision { collider = a });
        }

        static void Deliver(Collider to, string message, object arg)
        {
            if (to == null || !to.gameObject.activeInHierarchy)
            {
                return;
            }
            List<GameObject> targets = new List<GameObject> { to.gameObject };
            Rigidbody body = to.attachedRigidbody;
            if (body != null && body.gameObject != to.gameObject)
            {
                targets.Add(body.gameObject);
            }
            foreach (GameObject go in targets)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    // Disabled behaviours get nothing here, whereas Unity also sends trigger and
                    // collision messages to disabled behaviours.
                    if (b.enabled && b.m_Awoken && !b.m_PendingDestroy)
                    {
                        Engine.Call(b, message, new[] { arg }, false);
                    }
                }
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                // The ray is tested against the collider's world axis-aligned bounds, so a rotated
                // box can be hit in a corner that Unity's oriented test would miss.
                Bounds b = c.bounds;
                if (b.Contains(origin))
                {
                    continue;
                }
                float d;
                if (RayBox(origin, dir, b, out d) && d <= best)
                {
                    best = d;
                    found = true;
                    hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
                }
            }
            return found;
        }

        static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float distance)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float lo = b.min[i], hi = b.max[i];
                if (Mathf.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo || o[i] > hi)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
                tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
                if (tmin > tmax)
                {
                    return false;
                }
            }
            distance = tmin;
            return true;
        }
    }
}
