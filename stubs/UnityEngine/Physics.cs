// Stand-in for the Unity engine's physics: colliders as axis-aligned boxes round their object,
// ray casts, rigid bodies moved each step, and contact messages for what moves into another.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal abstract Vector3 extents { get; }
        /// <summary>
        /// Bounds here are axis-aligned boxes that ignore the transform's rotation, unlike Unity,
        /// whose box and capsule colliders turn with their object.
        /// </summary>
        internal Vector3 min { get { return transform.position + center - extents; } }
        internal Vector3 max { get { return transform.position + center + extents; } }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>()) return t.GetComponent<Rigidbody>();
                return null;
            }
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 extents { get { return size / 2f; } }
    }

    public sealed class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>
        /// A capsule is treated as a plain box of radius by half height by radius in this stub,
        /// unlike Unity, whose capsule has rounded ends.
        /// </summary>
        internal override Vector3 extents { get { return new Vector3(radius, height / 2f, radius); } }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        internal Vector3 lastPosition;
        internal bool placed;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.deltaTime); }
        /// <summary>
        /// The position is ignored in this stub, so no torque is applied, unlike Unity, where a
        /// force away from the center of mass also spins the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
    }

    public sealed class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Clear() { ignored.Clear(); touching.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b) { ignored.Add((a, b)); ignored.Add((b, a)); }

        static List<Collider> Colliders() { return Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance);
        }

        /// <summary>The nearest collider along the ray within distance; a ray starting inside a collider passes it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                if (Enter(ray.origin, ray.direction, c.min, c.max, out float t, out Vector3 normal) && t <= distance && t < hitInfo.distance)
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, normal = normal, distance = t, collider = c };
            }
            return hitInfo.collider != null;
        }

        /// <summary>Where a segment from origin along direction enters the box from outside (t from 0).</summary>
        static bool Enter(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float enter, out Vector3 normal)
        {
            enter = float.MinValue; normal = Vector3.zero;
            float exit = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (System.Math.Min(t1, t2) > enter)
                {
                    enter = System.Math.Min(t1, t2);
                    normal = Vector3.zero;
                    if (i == 0) normal.x = d[i] > 0 ? -1 : 1; else if (i == 1) normal.y = d[i] > 0 ? -1 : 1; else normal.z = d[i] > 0 ? -1 : 1;
                }
                exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            }
            return enter >= 0 && enter <= exit;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>Moves the bodies by their velocity and sends the contacts of all that moved.</summary>
        internal static void Step()
        {
            List<Collider> colliders = Colliders();
            foreach (Rigidbody body in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (!body) continue;
                Vector3 from = body.placed ? body.lastPosition : body.transform.position;
                if (!body.isKinematic)
                {
                    if (body.useGravity) body.velocity += gravity * Time.deltaTime;
                    // Bodies are moved with no collision response in this stub, so they pass
                    // through other colliders, unlike Unity, which pushes them apart.
                    body.transform.position += body.velocity * Time.deltaTime;
                }
                Vector3 move = body.transform.position - from;
                body.lastPosition = body.transform.position;
                body.placed = true;
                Collider own = body.collider;
                if (own == null || !own.enabled || move.sqrMagnitude < 1e-12f) continue;
                foreach (Collider other in colliders)
                {
                    if (other.gameObject == body.gameObject || !other || !own || ignored.Contains((own, other)) || touching.Contains((own, other))) continue;
                    Vector3 start = from + own.center, grow = own.extents;
                    if (!Enter(start, move, other.min - grow, other.max + grow, out float t, out Vector3 n) || t > 1f) continue;
                    // Only enter messages are sent in this stub; Unity also sends stay and exit
                    // messages for triggers and collisions, and none of those come here.
                    touching.Add((own, other)); touching.Add((other, own));
                    if (own.isTrigger || other.isTrigger)
                    {
                        other.gameObject.SendMessage("OnTriggerEnter", own, SendMessageOptions.DontRequireReceiver);
                        own.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = own }, SendMessageOptions.DontRequireReceiver);
                        own.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other }, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            touching.RemoveWhere(p => !p.Item1 || !p.Item2 || !Overlap(p.Item1, p.Item2));
        }
    }
}
