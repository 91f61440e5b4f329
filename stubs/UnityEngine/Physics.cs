// Stand-in for the Unity engine's physics: box colliders without rotation, rays and triggers only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal float Min(int axis)
        {
            return transform.position[axis] - size[axis] / 2;
        }

        internal float Max(int axis)
        {
            return transform.position[axis] + size[axis] / 2;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No gravity or motion here: a Rigidbody only makes Engine.Frame check its collider
        /// against triggers, where Unity's would fall.
        /// </summary>
        public bool isKinematic;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled collider of an active object that the ray enters within maxDistance.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            float length = System.MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            foreach (var box in Colliders())
            {
                // near starts at 0, so a ray starting inside a box hits it at distance 0, while
                // Unity's raycast ignores colliders containing its origin.
                float near = 0, far = maxDistance;
                for (int axis = 0; axis < 3; axis++)
                {
                    float d = direction[axis] / length, from = (box.Min(axis) - origin[axis]) / d, to = (box.Max(axis) - origin[axis]) / d;
                    if (d == 0)
                    {
                        from = origin[axis] < box.Min(axis) || origin[axis] > box.Max(axis) ? float.PositiveInfinity : float.NegativeInfinity;
                        to = float.PositiveInfinity;
                    }
                    near = System.MathF.Max(near, System.MathF.Min(from, to));
                    far = System.MathF.Min(far, System.MathF.Max(from, to));
                }
                if (near <= far && (hitInfo.collider is null || near < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, distance = near };
                }
            }
            return !(hitInfo.collider is null);
        }

        internal static IEnumerable<Collider> Colliders()
        {
            foreach (var box in Object.FindObjectsOfType<Collider>())
            {
                if (box.enabled)
                {
                    yield return box;
                }
            }
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (a.Max(axis) < b.Min(axis) || b.Max(axis) < a.Min(axis))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
