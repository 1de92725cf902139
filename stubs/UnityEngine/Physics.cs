// Stand-in for the Unity engine's physics (Unity can't be had here): box colliders, raycasts, trigger and collision
// messages from overlapping boxes, and bodies that move by their velocity. No solver: nothing pushes bodies apart.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
        internal virtual bool Bounds(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
        internal virtual bool Intersect(Ray ray, out float distance) { distance = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return true;
        }

        // Slab test in the box's own space; a ray that starts inside the box does not hit it.
        internal override bool Intersect(Ray ray, out float distance)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f) { if (Math.Abs(os[i]) > hs[i]) return false; continue; }
                float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            if (near > far || near < 0) return false;
            distance = near;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;
        /// <summary>
        /// Step never reads the constraints, so frozen axes still move and turn in this stub,
        /// unlike Unity, which holds them.
        /// </summary>
        public RigidbodyConstraints constraints;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 d = transform.position - explosionPosition;
            float falloff = explosionRadius > 0 ? Math.Max(0, 1 - d.magnitude / explosionRadius) : 1;
            velocity += (d.magnitude > 1e-5f ? d.normalized : Vector3.up) * (explosionForce * falloff * Time.deltaTime / mass);
        }
        public void AddRelativeForce(Vector3 force) { velocity += transform.rotation * force * (Time.deltaTime / mass); }
    }

    /// <summary>
    /// Carries only the other collider; Unity's Collision also gives contact points and relative
    /// velocity, which this stub lacks.
    /// </summary>
    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class LayerMask
    {
        /// <summary>The project's layers by name; the built-in ones and the two the scripts name.</summary>
        public static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "Ignore Raycast", 2 }, { "UI", 5 }, { "Box", 8 }, { "Movable", 9 } };
        public static int NameToLayer(string layerName) { return layers.TryGetValue(layerName, out int l) ? l : -1; }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Behaviour, Behaviour)> touching = new HashSet<(Behaviour, Behaviour)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~(1 << 2)); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider c in Colliders<Collider>())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Intersect(ray, out float d) && d <= maxDistance && d < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
            return hitInfo.collider != null;
        }

        static List<T> Colliders<T>() where T : Behaviour
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is T t && t.enabled) list.Add(t);
            return list;
        }

        internal static void Clear() { touching.Clear(); }

        /// <summary>One physics step: bodies move, then overlapping boxes send their messages.</summary>
        internal static void Step()
        {
            foreach (GameObject go in Host.objects.ToArray())
            {
                Rigidbody r = go.GetComponent<Rigidbody>();
                if (r == null || r.isKinematic || !go.activeInHierarchy) continue;
                if (r.useGravity) r.velocity += gravity * Time.deltaTime;
                go.transform.position += r.velocity * Time.deltaTime;
            }
            HashSet<(Behaviour, Behaviour)> now = new HashSet<(Behaviour, Behaviour)>();
            List<Collider> colliders = Colliders<Collider>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.attachedRigidbody == null && b.attachedRigidbody == null) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    string phase = touching.Contains((a, b)) ? "Stay" : "Enter";
                    Pair(a, b, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger);
                }
            List<Collider2D> flat = Colliders<Collider2D>();
            for (int i = 0; i < flat.Count; i++)
                for (int j = i + 1; j < flat.Count; j++)
                {
                    Collider2D a = flat[i], b = flat[j];
                    // Only trigger pairs and only OnTriggerEnter2D are sent here, with no
                    // Rigidbody2D needed on either side; Unity also sends OnTriggerStay2D,
                    // OnTriggerExit2D and the OnCollision2D messages, and needs a Rigidbody2D on
                    // one side.
                    if (!(a.isTrigger || b.isTrigger) || !Overlap2D(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Host.Send(a.gameObject, "OnTriggerEnter2D", b, false);
                    Host.Send(b.gameObject, "OnTriggerEnter2D", a, false);
                }
            foreach ((Behaviour a, Behaviour b) in touching)
                if (!now.Contains((a, b)) && a is Collider ca && b is Collider cb && !a.destroyed && !b.destroyed && ca.isActiveAndEnabled && cb.isActiveAndEnabled)
                    Pair(ca, cb, ca.isTrigger || cb.isTrigger ? "OnTriggerExit" : "OnCollisionExit", ca.isTrigger || cb.isTrigger);
            touching = now;
        }

        // Trigger and collision messages go to both sides, to disabled behaviours too.
        static void Pair(Collider a, Collider b, string message, bool trigger)
        {
            Host.Send(a.gameObject, message, trigger ? b : new Collision { collider = b }, false);
            Host.Send(b.gameObject, message, trigger ? a : new Collision { collider = a }, false);
        }

        /// <summary>
        /// Compares the world-space axis-aligned bounds of the corners, so two rotated boxes can
        /// count as touching here where Unity, which tests the boxes' own shapes, finds no contact.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            if (!a.Bounds(out Vector3 amin, out Vector3 amax) || !b.Bounds(out Vector3 bmin, out Vector3 bmax)) return false;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        static bool Overlap2D(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
            return Math.Abs(pa.x - pb.x) * 2 <= a.size.x * sa.x + b.size.x * sb.x && Math.Abs(pa.y - pb.y) * 2 <= a.size.y * sa.y + b.size.y * sb.y;
        }
    }
}
