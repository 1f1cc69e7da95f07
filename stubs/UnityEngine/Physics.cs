/*
 * Stands in for the engine's physics: bodies keep velocity, mass, constraints and kinematic state,
 * forces change velocity as their ForceMode says, and each fixed step moves a non-kinematic body by
 * its velocity (no gravity, no collisions; the host hands on contacts). Colliders give world
 * bounds, and Physics.Raycast hits the nearest active, enabled collider by them.
 */
using System;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) velocity += Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) angularVelocity += Change(torque, mode);
        }

        // The torque is given in the body's own axes.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.rotation * torque, mode);
        }

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return f / mass * Time.fixedDeltaTime;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }

        // One fixed step: the body moves by its velocity, but not along frozen axes (whose speed
        // the constraint takes away).
        internal void Step(float dt)
        {
            if (isKinematic) return;
            Vector3 v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            velocity = v;
            transform.position += v * dt;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // World box around a local box (center, size) of t, scaled and turned with it.
        internal static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 scaled = Vector3.Scale(size, t.lossyScale) * 0.5f;
            Quaternion r = t.rotation;
            Vector3 ex = Abs(r * new Vector3(scaled.x, 0f, 0f));
            Vector3 ey = Abs(r * new Vector3(0f, scaled.y, 0f));
            Vector3 ez = Abs(r * new Vector3(0f, 0f, scaled.z));
            Vector3 c = t.position + r * Vector3.Scale(center, t.lossyScale);
            return new Bounds(c, (ex + ey + ez) * 2f);
        }

        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds { get { return WorldBox(transform, center, size); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                Vector3 c = transform.position + transform.rotation * Vector3.Scale(center, s);
                return new Bounds(c, new Vector3(r, r, r) * 2f);
            }
        }
    }

    // Upright (along y).
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        public override Bounds bounds
        {
            get
            {
                float d = radius * 2f;
                return WorldBox(transform, center, new Vector3(d, Math.Max(height, d), d));
            }
        }
    }

    // What OnCollisionEnter gets: the other side of the contact, filled in by the host.
    public class Collision
    {
        public GameObject gameObject { get; set; }
        public Collider collider { get; set; }
        public Rigidbody rigidbody { get; set; }
        public Transform transform { get; set; }
    }

    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public float breakForce { get; set; } = float.PositiveInfinity;
        public float breakTorque { get; set; } = float.PositiveInfinity;
    }

    public static class Physics
    {
        // The nearest collider the ray enters within maxDistance; one it starts inside is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                float t;
                if (Enters(ray, c.bounds, out t) && t <= best)
                {
                    best = t;
                    found = true;
                    hitInfo.collider = c;
                    hitInfo.distance = t;
                    hitInfo.point = ray.GetPoint(t);
                }
            }
            return found;
        }

        // Slab test: the distance at which the ray enters the box.
        static bool Enters(Ray ray, Bounds b, out float enter)
        {
            enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            Vector3 min = b.min, max = b.max;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit && enter >= 0f;
        }
    }
}
