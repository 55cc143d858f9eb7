// Stand-in for the Unity engine: physics with axis-aligned box colliders, rays, layers, rigidbody
// motion, and the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        internal Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.GetComponentInParent<Rigidbody>(); } }
    }

    public struct LayerMask
    {
        // host: the project's layer names; the engine's own fill the first slots.
        public static readonly string[] names = new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }.Concat(new string[26]).ToArray();

        int mask;

        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int m) { return new LayerMask { mask = m }; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

        public static int GetMask(params string[] layerNames)
        {
            return layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (m, i) => m | 1 << i);
        }
    }

    /// <summary>An axis-aligned box around its transform.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;                            // host
        public Vector3 center;                            // host
        public Vector3 size = new Vector3(1f, 1f, 1f);    // host

        internal Vector3 Min { get { return transform.position + center - size / 2f; } }
        internal Vector3 Max { get { return transform.position + center + size / 2f; } }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, freezeRotation;
        public Vector3 velocity, centerOfMass;

        public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.deltaTime; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray, out hitInfo, maxDistance, ~(1 << 2));
        }

        /// <summary>The nearest box on a layer in the mask; a box that holds the ray's origin is skipped.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            foreach (Collider c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float near = 0f, far = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(c.Min, axis), hi = Axis(c.Max, axis);
                    inside &= o >= lo && o <= hi;
                    if (Math.Abs(d) < 1e-7f)
                    {
                        if (o < lo || o > hi) far = -1f;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * near, distance = near };
                }
            }
            return hitInfo.collider != null;
        }

        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        static List<Collider> Colliders() { return Engine.Live<Collider>().Where(c => c.enabled).ToList(); }

        /// <summary>Moves the rigidbodies, then sends trigger and collision messages for the boxes that overlap.</summary>
        internal static void Step()
        {
            foreach (Rigidbody r in Engine.Live<Rigidbody>().Where(r => !r.isKinematic).ToList())
            {
                if (r.useGravity) r.velocity = r.velocity + new Vector3(0f, -9.81f, 0f) * Time.deltaTime;
                r.velocity = r.velocity * Mathf.Clamp01(1f - r.drag * Time.deltaTime);
                r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
            }
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Vector3 lo = new Vector3(Math.Max(a.Min.x, b.Min.x), Math.Max(a.Min.y, b.Min.y), Math.Max(a.Min.z, b.Min.z));
                    Vector3 hi = new Vector3(Math.Min(a.Max.x, b.Max.x), Math.Min(a.Max.y, b.Max.y), Math.Min(a.Max.z, b.Max.z));
                    if (a.gameObject == b.gameObject || lo.x > hi.x || lo.y > hi.y || lo.z > hi.z) continue;
                    now.Add((a, b));
                    bool was = touching.Contains((a, b));
                    // Trigger messages go out here even when neither object has a rigidbody. Unity
                    // sends them only when at least one of the pair has a rigidbody.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!was) Both(a, b, "OnTriggerEnter", (x, y) => y);
                    }
                    else if (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
                    {
                        // Overlapping solid boxes are reported but never pushed apart, and no
                        // OnCollisionExit or OnTriggerStay is ever sent. Unity separates dynamic
                        // bodies and sends both messages.
                        Vector3 point = (lo + hi) / 2f;
                        Both(a, b, was ? "OnCollisionStay" : "OnCollisionEnter",
                            (x, y) => new Collision { collider = y, contacts = new[] { new ContactPoint { point = point } } });
                    }
                }
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2 && (p.Item1.isTrigger || p.Item2.isTrigger)))
                Both(a, b, "OnTriggerExit", (x, y) => y);
            touching = now;
        }

        static void Both(Collider a, Collider b, string message, Func<Collider, Collider, object> about)
        {
            Engine.Broadcast(a.gameObject, message, about(a, b));
            Engine.Broadcast(b.gameObject, message, about(b, a));
        }
    }
}
