// Stand-in for the Unity engine, not the engine itself: there is no physics engine. Raycasts hit box
// colliders (axis-aligned, in world space); each fixed step a rigidbody that is not kinematic takes
// its added forces into its velocity and moves by it, honouring its freezes. Collisions are what the
// host reports to OnCollisionEnter.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Transform transform;
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>The nearest box collider on an active object that the ray meets within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Vector3 d = direction / direction.magnitude;
            float nearest = maxDistance;
            foreach (GameObject go in World.objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !go.activeInHierarchy)
                    continue;
                Vector3 min = go.transform.position + box.center - box.size / 2, max = min + box.size;
                float enter = 0, exit = nearest;
                if (Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit) && Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit) && Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit))
                {
                    nearest = enter;
                    hit.transform = go.transform;
                }
            }
            return hit.transform != null;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(direction) < 1e-8f)
                return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        Vector3 force;

        /// <summary>A force on a body of mass 1, taken in at the next fixed step.</summary>
        public void AddForce(float x, float y, float z)
        {
            force += new Vector3(x, y, z);
        }

        internal void Step(float seconds)
        {
            if (!isKinematic)
            {
                velocity += force * seconds;
                if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
                    velocity.y = 0;
                if (constraints == RigidbodyConstraints.FreezeAll)
                    velocity = angularVelocity = Vector3.zero;
                transform.position += velocity * seconds;
            }
            force = Vector3.zero;
        }
    }

    /// <summary>Kept as data: nothing applies it.</summary>
    public class ConstantForce : Component
    {
        public Vector3 force;
    }

    public class Collision
    {
        public Collision(GameObject other, Vector3 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Vector3 relativeVelocity { get; private set; }
    }
}
