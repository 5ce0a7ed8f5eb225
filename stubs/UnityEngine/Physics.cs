// Stand-in for Unity's 2D physics, plain: bodies fall with gravity and move with their velocity;
// every collider is a trigger, and OnTriggerEnter2D goes to both objects when two start to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        public bool simulated = true;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
    }

    public class Collider2D : Behaviour
    {
        internal Vector2 Center => transform.position;
        internal Vector2 Extent => transform.lossyScale;

        internal bool Overlaps(Collider2D other)
        {
            if (this is CircleCollider2D a && other is CircleCollider2D b)
                return (a.Center - b.Center).magnitude < a.WorldRadius + b.WorldRadius;
            // Boxes are compared with axis-aligned edges, so a turned object's box stays upright,
            // unlike Unity, where a box collider turns with its object.
            if (this is BoxCollider2D && other is BoxCollider2D)
                return Math.Abs(Center.x - other.Center.x) < (HalfSize.x + other.HalfSize.x) && Math.Abs(Center.y - other.Center.y) < (HalfSize.y + other.HalfSize.y);
            CircleCollider2D c = this as CircleCollider2D ?? (CircleCollider2D)other;
            BoxCollider2D box = this as BoxCollider2D ?? (BoxCollider2D)other;
            Vector2 near = new Vector2(Math.Clamp(c.Center.x, box.Center.x - box.HalfSize.x, box.Center.x + box.HalfSize.x),
                Math.Clamp(c.Center.y, box.Center.y - box.HalfSize.y, box.Center.y + box.HalfSize.y));
            return (c.Center - near).magnitude < c.WorldRadius;
        }

        internal Vector2 HalfSize => this is BoxCollider2D box ? new Vector2(Math.Abs(box.size.x * Extent.x), Math.Abs(box.size.y * Extent.y)) / 2 : default;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius => radius * Math.Max(Math.Abs(Extent.x), Math.Abs(Extent.y));
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        public const float gravity = -9.81f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate(float dt)
        {
            List<GameObject> live = Engine.Active();
            foreach (Rigidbody2D body in live.SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => b.simulated && b.bodyType != RigidbodyType2D.Static))
            {
                if (body.bodyType == RigidbodyType2D.Dynamic) body.velocity += new Vector2(0, gravity * body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            List<Collider2D> colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Any two enabled colliders on different objects are tested, even with no Rigidbody2D
            // on either, while Unity reports trigger contacts only when at least one of them has a
            // Rigidbody2D.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            // Only new pairs get a message; no OnTriggerStay2D or OnTriggerExit2D is sent, unlike
            // Unity, which sends both.
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                Enter(a.gameObject, b);
                Enter(b.gameObject, a);
            }
            touching = now;
        }

        static void Enter(GameObject target, Collider2D other)
        {
            if (!target.activeInHierarchy || target.destroyed) return;
            foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList())
                Engine.Send(m, "OnTriggerEnter2D", other);
        }
    }
}
