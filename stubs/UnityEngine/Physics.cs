// Stand-in for the engine's physics, plainly: colliders as axis-aligned boxes, overlap queries, triggers and a character controller.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [System.Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        /// <summary>
        /// The tests are strict, so boxes that only touch at a face do not count, while Unity's
        /// Bounds counts touching boxes as intersecting.
        /// </summary>
        public bool Intersects(Bounds o)
        {
            return min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
        }
        /// Whether a point lies over or under the box, seen from above.
        internal bool Under(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.z >= min.z && p.z <= max.z; }
        public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
        public float SqrDistance(Vector3 p)
        {
            Vector3 a = min, b = max;
            float dx = Mathf.Max(0, Mathf.Max(a.x - p.x, p.x - b.x)), dy = Mathf.Max(0, Mathf.Max(a.y - p.y, p.y - b.y)), dz = Mathf.Max(0, Mathf.Max(a.z - p.z, p.z - b.z));
            return dx * dx + dy * dy + dz * dz;
        }
    }

    public class Collider : Component
    {
        internal bool m_enabled = true;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool isTrigger;
        public Vector3 center = Vector3.zero;
        public Rigidbody attachedRigidbody { get { return gameObject.rigidbody; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        public Bounds bounds
        {
            get
            {
                // The box ignores rotation and treats every shape, spheres and capsules too, as a
                // box of LocalSize, so contact and OverlapSphere results differ from Unity's
                // shaped colliders.
                Vector3 s = transform.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
                return new Bounds(transform.TransformPoint(center), size);
            }
        }
        internal bool Works { get { return !m_destroyed && m_enabled && gameObject.m_active && !gameObject.m_isTemplate; } }
        internal override void CopyTo(Component clone)
        {
            var c = (Collider)clone;
            c.m_enabled = m_enabled; c.isTrigger = isTrigger; c.center = center;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalSize { get { return size; } }
        internal override void CopyTo(Component clone) { base.CopyTo(clone); ((BoxCollider)clone).size = size; }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
        internal override void CopyTo(Component clone) { base.CopyTo(clone); ((SphereCollider)clone).radius = radius; }
    }
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2f;
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); } }
        internal override void CopyTo(Component clone) { base.CopyTo(clone); var c = (CapsuleCollider)clone; c.radius = radius; c.height = height; }
    }
    public class MeshCollider : BoxCollider { }

    public class ControllerColliderHit
    {
        public Collider collider;
        public CharacterController controller;
        public Vector3 point, normal, moveDirection;
        public float moveLength;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }
    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2f, stepOffset = 0.3f, slopeLimit = 45f;
        public Vector3 velocity;
        public bool isGrounded;
        public CollisionFlags collisionFlags;
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); } }
        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var c = (CharacterController)clone;
            c.radius = radius; c.height = height; c.stepOffset = stepOffset; c.slopeLimit = slopeLimit;
        }

        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime + Physics.gravity * Time.deltaTime);
            return isGrounded;
        }

        /// Moves by the motion, stopped by solid colliders it did not touch before (sliding round other controllers), and stands on the top of the ground below.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            collisionFlags = CollisionFlags.None;
            var hits = new List<KeyValuePair<Collider, Vector3>>();
            if (!Works) { transform.position = start + motion; return collisionFlags; }
            Collider[] solids = Physics.Solids(this).ToArray();
            float bottomBefore = bounds.min.y;

            // x and z move one after the other, and a wall stops that axis step whole, where
            // Unity's controller slides along walls and climbs slopes; slopeLimit is never read
            // here.
            foreach (Vector3 axisStep in new[] { new Vector3(motion.x, 0, 0), new Vector3(0, 0, motion.z) })
            {
                Vector3 step = axisStep;
                for (int slide = 0; slide < 2 && step.sqrMagnitude > 0; slide++)
                {
                    Bounds before = bounds;
                    transform.position += step;
                    Bounds after = bounds;
                    Collider wall = solids.FirstOrDefault(s => { Bounds b = s.bounds; return b.max.y > bottomBefore + stepOffset && after.Intersects(b) && !before.Intersects(b); });
                    if (wall == null) break;
                    transform.position -= step; collisionFlags |= CollisionFlags.Sides; hits.Add(new KeyValuePair<Collider, Vector3>(wall, -step.normalized));
                    // Controllers are round and slide past each other: what the step runs along the other's rim goes across,
                    // and at least a quarter of the step, so that one walking straight at another still gets round it.
                    if (slide > 0 || !(wall is CharacterController)) break;
                    Vector3 across = step.x != 0 ? Vector3.forward : Vector3.right, away = before.center - wall.bounds.center;
                    Vector3 rim = new Vector3(-away.z, 0, away.x).normalized;
                    float run = Vector3.Dot(step, rim) * Vector3.Dot(rim, across), least = 0.25f * step.magnitude;
                    if (Mathf.Abs(run) < least) run = run < 0 || (run == 0 && Vector3.Dot(away, across) < 0) ? -least : least;
                    step = across * run;
                }
            }

            transform.position += new Vector3(0, motion.y, 0);
            isGrounded = false;
            Bounds me = bounds;
            Collider ground = null; float top = float.MinValue;
            foreach (Collider s in solids)
            {
                Bounds b = s.bounds;
                if (!b.Under(me.center)) continue;
                if (b.max.y > bottomBefore + stepOffset + 1e-4f || b.max.y < me.min.y - 1e-4f || b.max.y <= top) continue;
                ground = s; top = b.max.y;
            }
            if (ground != null)
            {
                transform.position += new Vector3(0, top - me.min.y, 0);
                isGrounded = true;
                collisionFlags |= CollisionFlags.Below;
                hits.Add(new KeyValuePair<Collider, Vector3>(ground, Vector3.up));
            }
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            foreach (var hit in hits)
                gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = hit.Key, controller = this, point = transform.position, normal = hit.Value, moveDirection = motion.normalized, moveLength = motion.magnitude }, SendMessageOptions.DontRequireReceiver);
            return collisionFlags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f, drag, angularDrag = 0.05f, sleepVelocity = 0.14f, sleepAngularVelocity = 0.14f;
        public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
        internal override void CopyTo(Component clone)
        {
            var r = (Rigidbody)clone;
            r.mass = mass; r.drag = drag; r.isKinematic = isKinematic; r.useGravity = useGravity; r.freezeRotation = freezeRotation;
        }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
        {
            Vector3 d = transform.position - (position - Vector3.up * upwardsModifier);
            float dist = d.magnitude;
            if (dist > radius && radius > 0) return;
            float falloff = radius > 0 ? 1f - dist / radius : 1f;
            // Applied as an impulse, where Unity's default mode for this call is ForceMode.Force.
            AddForce(d.normalized * force * falloff, ForceMode.Impulse);
        }
        /// <summary>
        /// Only gravity, velocity and landing on a top are handled; drag and angular velocity are
        /// not applied and sides do not block, unlike Unity's physics.
        /// </summary>
        internal void Step(float dt)
        {
            if (isKinematic || gameObject.GetComponent<CharacterController>() != null) return;
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
            Collider own = gameObject.collider;
            if (own == null) return;
            Bounds me = own.bounds;
            foreach (Collider s in Physics.Solids(own))
            {
                Bounds b = s.bounds;
                if (!b.Under(me.center)) continue;
                if (me.min.y < b.max.y && me.max.y > b.max.y) { transform.position += new Vector3(0, b.max.y - me.min.y, 0); if (velocity.y < 0) velocity.y = 0; break; }
            }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<long> s_ignored = new HashSet<long>();
        static readonly HashSet<int> s_ignoredLayers = new HashSet<int>();
        static readonly HashSet<long> s_touching = new HashSet<long>();

        static long Key(Object a, Object b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x; }
        internal static void Reset() { s_ignored.Clear(); s_ignoredLayers.Clear(); s_touching.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (a == null || b == null) return;
            if (ignore) s_ignored.Add(Key(a, b)); else s_ignored.Remove(Key(a, b));
        }
        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            int k = Mathf.Min(layer1, layer2) * 32 + Mathf.Max(layer1, layer2);
            if (ignore) s_ignoredLayers.Add(k); else s_ignoredLayers.Remove(k);
        }
        static bool Ignored(Collider a, Collider b)
        {
            int l1 = a.gameObject.layer, l2 = b.gameObject.layer;
            return s_ignored.Contains(Key(a, b)) || s_ignoredLayers.Contains(Mathf.Min(l1, l2) * 32 + Mathf.Max(l1, l2));
        }

        static IEnumerable<Collider> All()
        {
            foreach (GameObject go in Engine.Live())
                if (go.m_active) foreach (Collider c in go.GetComponents<Collider>()) if (c.Works) yield return c;
        }

        /// The solid colliders that stop or carry a mover.
        internal static IEnumerable<Collider> Solids(Collider mover)
        {
            return All().Where(c => !c.isTrigger && c.gameObject != mover.gameObject && !c.transform.IsChildOf(mover.transform) && !Ignored(c, mover));
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return All().Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }

        static bool Moves(Collider c) { return c.gameObject.rigidbody != null || c is CharacterController; }

        /// Moves free bodies, then sends OnTriggerEnter and OnCollisionEnter for pairs that have just started to touch.
        internal static void Step(bool bodies)
        {
            if (bodies) foreach (GameObject go in Engine.Live())
                if (go.m_active) foreach (Rigidbody r in go.GetComponents<Rigidbody>()) r.Step(Time.fixedDeltaTime);
            Collider[] all = All().ToArray();
            var now = new HashSet<long>();
            var enter = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!Moves(a) && !Moves(b)) continue;
                    if (a.transform.root == b.transform.root || Ignored(a, b)) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    long k = Key(a, b);
                    now.Add(k);
                    if (!s_touching.Contains(k)) enter.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            // Pairs that stop touching are just dropped, so no OnTriggerExit or OnCollisionExit is
            // sent, nor any Stay message, unlike Unity.
            s_touching.Clear();
            s_touching.UnionWith(now);
            foreach (var pair in enter)
            {
                Collider a = pair.Key, b = pair.Value;
                if (!a.Works || !b.Works) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    if (b.Works && a) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
                else if (a.gameObject.rigidbody != null || b.gameObject.rigidbody != null)
                {
                    // relativeVelocity is left at zero here, unlike Unity, which fills it in.
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                    if (b.Works && a) b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
