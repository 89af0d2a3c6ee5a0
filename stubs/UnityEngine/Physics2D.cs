// Stand-in for Unity's 2D physics, kept plain: Rigidbody2D moves by its velocity each fixed step, damped by its
// linear drag (v *= 1 / (1 + dt x drag), as Unity's); colliders have bounds, and overlapping enabled colliders
// of different bodies get OnTriggerEnter2D, OnTriggerStay2D and OnTriggerExit2D.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        internal float drag;   // the inspector's linear drag
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public float rotation
        {
            get { float z = transform.eulerAngles.z; return z > 180 ? z - 360 : z; }
            set => transform.rotation = Quaternion.Euler(0, 0, value);
        }
        public void MovePosition(Vector2 p) => position = p;
        public void MoveRotation(float angle) => rotation = angle;
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Mass is ignored, as if every body weighed 1; Unity's impulse changes velocity by
            // force divided by mass.
            velocity += force;   // an impulse
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        internal virtual Vector2 Size => Vector2.one;
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = Size;
                Vector3 center = transform.position + transform.rotation * new Vector3(offset.x * s.x, offset.y * s.y, 0);
                return new Bounds(center, new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        internal float radius = 0.5f;
        internal override Vector2 Size => new Vector2(radius * 2, radius * 2);
    }

    internal static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step(float dt)
        {
            foreach (var body in Scene.objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()))
            {
                // No gravity is added here; Unity's dynamic bodies also gain Physics2D.gravity
                // times gravityScale.
                body.velocity *= 1f / (1f + dt * body.drag);
                if (body.velocity.sqrMagnitude > 0) body.position += body.velocity * dt;
            }

            var colliders = Scene.objects.ToArray().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i]; var b = colliders[j];
                    // Any overlapping pair counts as a trigger here, with no solid response; Unity
                    // sends trigger messages only when a collider is a trigger and one of the pair
                    // has a Rigidbody2D.
                    if (!SameBody(a.transform, b.transform) && a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var pair in touching.ToArray())
                if (!now.Contains(pair))
                {
                    touching.Remove(pair);
                    Notify(pair, "OnTriggerExit2D");
                }
            foreach (var pair in now)
                Notify(pair, touching.Add(pair) ? "OnTriggerEnter2D" : "OnTriggerStay2D");
        }

        // A collider belongs to the nearest Rigidbody2D on its object or above it; one body does not touch itself.
        static bool SameBody(Transform a, Transform b)
        {
            var body = Body(a);
            return body != null && body == Body(b);
        }

        static Rigidbody2D Body(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var body = t.gameObject.GetComponent<Rigidbody2D>();
                if (body != null) return body;
            }
            return null;
        }

        static void Notify((Collider2D a, Collider2D b) pair, string message)
        {
            if (pair.a.gameObject != null && !pair.a.destroyed && !pair.b.destroyed) Scene.SendMessage(pair.a.gameObject, message, pair.b);
            if (pair.b.gameObject != null && !pair.b.destroyed && !pair.a.destroyed) Scene.SendMessage(pair.b.gameObject, message, pair.a);
        }
    }
}
