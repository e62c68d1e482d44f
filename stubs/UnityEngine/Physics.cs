// Stand-in for the Unity engine (UnityEngine): plain physics: Rigidbody motion, box colliders, trigger and collision messages, Raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezePosition = 14,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    // Moves by velocity (m/s) and turns by angularVelocity (rad/s, world axes) each fixed step unless
    // kinematic or frozen; no gravity, no forces; drag, mass and centerOfMass are only held.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public bool detectCollisions = true;
        public Vector3 centerOfMass;
        public RigidbodyConstraints constraints;
    }

    // A box: the unit cube about the transform unless a subclass says otherwise.
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        // The Rigidbody on this object or the nearest parent.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t is object; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal virtual void LocalBox(out Vector3 center, out Vector3 size)
        {
            center = Vector3.zero;
            size = Vector3.one;
        }

        // World axis-aligned bounds of the box's eight corners.
        internal void WorldBounds(out Vector3 min, out Vector3 max)
        {
            LocalBox(out Vector3 center, out Vector3 size);
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void LocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            size = this.size;
        }
    }

    // A cube of half-size radius; it meets triggers but sends no collision messages (as Unity's wheels).
    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;

        internal override void LocalBox(out Vector3 center, out Vector3 size)
        {
            center = Vector3.zero;
            size = Vector3.one * (2f * radius);
        }

        /// <summary>
        /// Only steerAngle shapes this pose: motorTorque and brakeTorque are only held, and the
        /// pose has no suspension travel or wheel spin, unlike Unity's WheelCollider.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation * Quaternion.AngleAxis(steerAngle, Vector3.up);
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    // What the receiver collided with: the other collider, its object and rigidbody.
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get; internal set; }
        public Transform transform { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public class Physics
    {
        class Body
        {
            public readonly Collider collider;
            public readonly Rigidbody rigidbody;
            public readonly Vector3 min;
            public readonly Vector3 max;

            public Body(Collider c)
            {
                collider = c;
                rigidbody = c.attachedRigidbody;
                c.WorldBounds(out min, out max);
            }
        }

        // Overlapping pairs from the last step, by collider ids.
        static readonly Dictionary<long, (Collider a, Collider b, bool trigger)> touching = new Dictionary<long, (Collider a, Collider b, bool trigger)>();
        internal static void Reset() => touching.Clear();

        /// <summary>
        /// The test runs against each collider's axis-aligned world bounds, so a rotated box is hit
        /// anywhere in its enclosing box, unlike Unity's exact shapes; there is no layer mask and
        /// no hit information.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
        {
            Vector3 d = direction.normalized;
            foreach (Body b in Bodies())
            {
                // Slab test; as Unity, a ray starting inside a collider does not hit it.
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(origin, axis), dir = Axis(d, axis), lo = Axis(b.min, axis), hi = Axis(b.max, axis);
                    inside &= o >= lo && o <= hi;
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    // With dir 0 the slab either holds the whole ray (t1 + t2 is NaN) or none of it (both +inf or both -inf).
                    near = float.IsNaN(t1 + t2) ? near : Math.Max(near, Math.Min(t1, t2));
                    far = float.IsNaN(t1 + t2) ? far : Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near >= 0f && near <= maxDistance)
                {
                    return true;
                }
            }
            return false;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        // Enabled colliders on active scene objects, with their world bounds.
        static List<Body> Bodies() => Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components.OfType<Collider>())
            .Where(c => c.enabled && !c.m_Destroyed).Select(c => new Body(c)).Where(b => !b.rigidbody || b.rigidbody.detectCollisions).ToList();

        /// <summary>
        /// Solid pairs get only OnCollisionEnter, with no OnCollisionStay or OnCollisionExit and no
        /// push-back, so bodies pass through each other, unlike Unity.
        /// </summary>
        internal static void Step(float dt)
        {
            foreach (GameObject go in Host.SceneObjects())
            {
                Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
                if (body && !body.isKinematic)
                {
                    Move(body, dt);
                }
            }

            List<Body> bodies = Bodies();
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Body a = bodies[i], b = bodies[j];
                    // Overlap compares world axis-aligned bounds, not the boxes as turned, unlike
                    // Unity.
                    if ((a.rigidbody is null && b.rigidbody is null) || ReferenceEquals(a.rigidbody, b.rigidbody) || !Overlap(a, b) || !Valid(a.collider) || !Valid(b.collider))
                    {
                        continue;
                    }
                    bool trigger = a.collider.isTrigger || b.collider.isTrigger;
                    bool dynamic = (a.rigidbody && !a.rigidbody.isKinematic) || (b.rigidbody && !b.rigidbody.isKinematic);
                    if (!trigger && (!dynamic || a.collider is WheelCollider || b.collider is WheelCollider))
                    {
                        continue;
                    }
                    long key = Key(a.collider, b.collider);
                    now.Add(key);
                    if (touching.ContainsKey(key))
                    {
                        if (trigger)
                        {
                            Trigger("OnTriggerStay", a, b);
                        }
                        continue;
                    }
                    touching[key] = (a.collider, b.collider, trigger);
                    if (trigger)
                    {
                        Trigger("OnTriggerEnter", a, b);
                    }
                    else
                    {
                        Collide(a, b);
                        Collide(b, a);
                    }
                }
            }
            foreach (long key in touching.Keys.Where(k => !now.Contains(k)).ToList())
            {
                (Collider a, Collider b, bool trigger) pair = touching[key];
                touching.Remove(key);
                // A pair ended by a disabled or destroyed collider ends quietly.
                if (pair.trigger && Valid(pair.a) && Valid(pair.b))
                {
                    Trigger("OnTriggerExit", new Body(pair.a), new Body(pair.b));
                }
            }
        }

        static void Move(Rigidbody body, float dt)
        {
            Vector3 v = Free(body.velocity, (int)body.constraints >> 1);
            if (v != Vector3.zero)
            {
                body.transform.position += v * dt;
            }
            Vector3 w = Free(body.angularVelocity, (int)body.constraints >> 4);
            if (w != Vector3.zero)
            {
                body.transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * body.transform.rotation;
            }
        }

        // Zeroes the axes whose freeze bits (x, y, z in the low three bits) are set.
        static Vector3 Free(Vector3 v, int bits) => new Vector3((bits & 1) != 0 ? 0f : v.x, (bits & 2) != 0 ? 0f : v.y, (bits & 4) != 0 ? 0f : v.z);
        static bool Valid(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;
        static bool Overlap(Body a, Body b) => a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

        static long Key(Collider a, Collider b)
        {
            int lo = Math.Min(a.m_InstanceID, b.m_InstanceID), hi = Math.Max(a.m_InstanceID, b.m_InstanceID);
            return ((long)lo << 32) | (uint)hi;
        }

        // To both colliders' objects (and their rigidbodies' objects if different), with the other collider.
        static void Trigger(string message, Body a, Body b)
        {
            Send(a, message, b.collider);
            Send(b, message, a.collider);
        }

        static void Send(Body to, string message, object arg)
        {
            GameObject go = to.collider.gameObject;
            Host.SendToObject(go, message, arg);
            if (to.rigidbody && !ReferenceEquals(to.rigidbody.gameObject, go))
            {
                Host.SendToObject(to.rigidbody.gameObject, message, arg);
            }
        }

        static void Collide(Body self, Body other)
        {
            Vector3 lo = new Vector3(Math.Max(self.min.x, other.min.x), Math.Max(self.min.y, other.min.y), Math.Max(self.min.z, other.min.z));
            Vector3 hi = new Vector3(Math.Min(self.max.x, other.max.x), Math.Min(self.max.y, other.max.y), Math.Min(self.max.z, other.max.z));
            // The normal lies along the axis of least overlap, pointing from the other box towards this one.
            Vector3 depth = hi - lo;
            Vector3 away = (self.min + self.max) - (other.min + other.max);
            Vector3 normal = depth.x <= depth.y && depth.x <= depth.z ? new Vector3(away.x < 0f ? -1f : 1f, 0f, 0f)
                : depth.y <= depth.z ? new Vector3(0f, away.y < 0f ? -1f : 1f, 0f) : new Vector3(0f, 0f, away.z < 0f ? -1f : 1f);
            Vector3 selfVelocity = self.rigidbody ? self.rigidbody.velocity : Vector3.zero;
            Vector3 otherVelocity = other.rigidbody ? other.rigidbody.velocity : Vector3.zero;
            Collision collision = new Collision
            {
                collider = other.collider,
                gameObject = other.collider.gameObject,
                transform = other.collider.transform,
                rigidbody = other.rigidbody,
                relativeVelocity = selfVelocity - otherVelocity,
                contacts = new[] { new ContactPoint { point = (lo + hi) * 0.5f, normal = normal, thisCollider = self.collider, otherCollider = other.collider } }
            };
            Send(self, "OnCollisionEnter", collision);
        }
    }
}
