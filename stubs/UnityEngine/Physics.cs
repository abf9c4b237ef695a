// stand-in for the unity engine: box colliders, triggers and the character controller
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        // half the box's width, height and depth; the box is centred on the object
        internal virtual Vector3 extents => Vector3.zero;

        internal bool Overlaps(Collider other)
        {
            // These are axis-aligned boxes that ignore rotation and scale, unlike Unity.
            Vector3 gap = transform.position - other.transform.position, reach = extents + other.extents;
            return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override Vector3 extents => size / 2f;
    }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;

        public bool isGrounded { get; private set; }

        internal override Vector3 extents => new Vector3(radius, height / 2f, radius);

        // moves, and stops on top of an enabled solid box that it comes down onto
        public void Move(Vector3 motion)
        {
            // Only downward moves are checked, and only against box tops, whereas Unity's
            // CharacterController also stops at walls and ceilings and slides along them.
            Vector3 to = transform.position + motion;
            float bottom = transform.position.y - height / 2f;
            isGrounded = false;
            if (motion.y < 0f)
            {
                foreach (BoxCollider box in Engine.scene.SelectMany(o => o.GetComponents<BoxCollider>()))
                {
                    Vector3 at = box.transform.position;
                    float top = at.y + box.size.y / 2f;
                    bool under = Math.Abs(to.x - at.x) < radius + box.size.x / 2f && Math.Abs(to.z - at.z) < radius + box.size.z / 2f;
                    if (box.enabled && !box.isTrigger && under && bottom >= top - 0.01f && to.y - height / 2f < top)
                    {
                        to.y = top + height / 2f;
                        isGrounded = true;
                    }
                }
            }
            transform.position = to;
        }
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (ignore)
            {
                Engine.ignored.Add((collider1, collider2));
            }
            else
            {
                Engine.ignored.Remove((collider1, collider2));
            }
        }
    }
}
