// Stand-in for the engine's 2D physics (UnityEngine): box and circle colliders, bodies, contacts
// and the collision messages, stepped after each FixedUpdate. A pair touches when it overlaps, at
// least one side has a body and their tags differ (standing in for the layer matrix).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The UI kit's click target.</summary>
    public class BoxCollider : Behaviour { }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public abstract class Collider2D : Behaviour
    {
        internal Vector2 Center { get { return transform.position; } }
        internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }

        internal Rigidbody2D Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var b = t.gameObject.GetComponent<Rigidbody2D>();
                    if (b != null) return b;
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 Half { get { return new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float Radius { get { return radius * Math.Max(Scale.x, Scale.y); } }
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        /// <summary>The other side.</summary>
        public Collider2D collider;
        public ContactPoint2D[] contacts;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>A collider's shape in world units, read once a step.</summary>
        class Shape
        {
            public Collider2D collider;
            public string tag;
            public Rigidbody2D body;
            public Vector2 center, half;
            public float radius;
            public bool circle;
        }

        internal static void Step()
        {
            var shapes = new List<Shape>();
            foreach (var b in Engine.behaviours)
                if (b is Collider2D c && c.isActiveAndEnabled)
                {
                    var s = new Shape { collider = c, tag = c.tag, body = c.Body, center = c.Center, circle = c is CircleCollider2D };
                    if (c is CircleCollider2D cc) s.radius = cc.Radius; else s.half = ((BoxCollider2D)c).Half;
                    shapes.Add(s);
                }
            var now = new HashSet<(Collider2D, Collider2D)>();
            var events = new List<(Collider2D, Collider2D, Vector2, bool)>();
            for (int i = 0; i < shapes.Count; i++)
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    Shape a = shapes[i], b = shapes[j];
                    if (a.tag == b.tag || (a.body == null && b.body == null)) continue;
                    if (!Overlap(a, b, out Vector2 normal, out float depth)) continue;
                    bool pushA = a.body != null && !a.body.isKinematic, pushB = b.body != null && !b.body.isKinematic;
                    float share = pushA && pushB ? depth / 2 : depth;
                    if (pushA) { a.collider.transform.position = a.collider.transform.position + (Vector3)(normal * share); a.center = a.center + normal * share; }
                    if (pushB) { b.collider.transform.position = b.collider.transform.position - (Vector3)(normal * share); b.center = b.center - normal * share; }
                    var key = (a.collider, b.collider);
                    now.Add(key);
                    events.Add((a.collider, b.collider, normal, !touching.Contains(key)));
                }
            touching = now;
            foreach (var (a, b, normal, enter) in events)
            {
                string message = enter ? "OnCollisionEnter2D" : "OnCollisionStay2D";
                Deliver(a, b, normal, message);
                Deliver(b, a, normal * -1, message);
            }
        }

        static void Deliver(Collider2D self, Collider2D other, Vector2 normal, string message)
        {
            if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            var collision = new Collision2D
            {
                collider = other,
                contacts = new[] { new ContactPoint2D { normal = normal } }
            };
            self.gameObject.SendMessage(message, collision);
        }

        /// <summary>The normal points from b to a.</summary>
        static bool Overlap(Shape a, Shape b, out Vector2 normal, out float depth)
        {
            normal = default(Vector2); depth = 0;
            if (a.circle && b.circle)
            {
                Vector2 d = a.center - b.center;
                float dist = d.magnitude, r = a.radius + b.radius;
                if (dist >= r) return false;
                normal = dist > 1e-6f ? d * (1 / dist) : new Vector2(0, 1);
                depth = r - dist;
                return true;
            }
            if (!a.circle && b.circle)
            {
                bool hit = Overlap(b, a, out normal, out depth);
                normal = normal * -1;
                return hit;
            }
            if (a.circle)
            {
                Vector2 center = a.center, bc = b.center, h = b.half;
                var closest = new Vector2(Mathf.Clamp(center.x, bc.x - h.x, bc.x + h.x), Mathf.Clamp(center.y, bc.y - h.y, bc.y + h.y));
                Vector2 d = center - closest;
                float dist = d.magnitude;
                if (dist > 1e-6f)
                {
                    if (dist >= a.radius) return false;
                    normal = d * (1 / dist);
                    depth = a.radius - dist;
                    return true;
                }
                return Inside(center - bc, h, a.radius, out normal, out depth);
            }
            return Inside(a.center - b.center, b.half + a.half, 0, out normal, out depth);
        }

        /// <summary>A point at offset d inside a box of half size h: the way out through the nearest side.</summary>
        static bool Inside(Vector2 d, Vector2 h, float extra, out Vector2 normal, out float depth)
        {
            float ox = h.x - Math.Abs(d.x), oy = h.y - Math.Abs(d.y);
            normal = default(Vector2); depth = 0;
            if (ox <= 0 || oy <= 0) return false;
            if (ox < oy) { normal = new Vector2(d.x < 0 ? -1 : 1, 0); depth = ox + extra; }
            else { normal = new Vector2(0, d.y < 0 ? -1 : 1); depth = oy + extra; }
            return true;
        }
    }
}
