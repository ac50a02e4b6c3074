// Stand-in for the engine's 2D physics (UnityEngine): box and circle colliders, bodies, contacts
// and the collision messages, stepped after each FixedUpdate. A pair touches when it overlaps, at
// least one side has a body and their tags differ (standing in for the layer matrix).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The UI kit's click target.</summary>
    public class BoxCollider : Behaviour
    {
        public Vector3 size = Vector3.one;
    }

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
        public Vector2 point;
    }

    public class Collision2D
    {
        /// <summary>The other side.</summary>
        public Collider2D collider;
        public Collider2D otherCollider;
        public ContactPoint2D[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            var colliders = new List<Collider2D>();
            foreach (var b in Engine.behaviours)
                if (b is Collider2D c && c.isActiveAndEnabled) colliders.Add(c);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var events = new List<(Collider2D, Collider2D, Vector2, Vector2, bool)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.tag == b.tag) continue;
                    Rigidbody2D ba = a.Body, bb = b.Body;
                    if (ba == null && bb == null) continue;
                    if (!Overlap(a, b, out Vector2 normal, out float depth, out Vector2 point)) continue;
                    bool pushA = ba != null && !ba.isKinematic, pushB = bb != null && !bb.isKinematic;
                    float share = pushA && pushB ? depth / 2 : depth;
                    if (pushA) a.transform.position = a.transform.position + (Vector3)(normal * share);
                    if (pushB) b.transform.position = b.transform.position - (Vector3)(normal * share);
                    var key = (a, b);
                    now.Add(key);
                    events.Add((a, b, normal, point, !touching.Contains(key)));
                }
            touching = now;
            foreach (var (a, b, normal, point, enter) in events)
            {
                string message = enter ? "OnCollisionEnter2D" : "OnCollisionStay2D";
                Deliver(a, b, normal, point, message);
                Deliver(b, a, normal * -1, point, message);
            }
        }

        static void Deliver(Collider2D self, Collider2D other, Vector2 normal, Vector2 point, string message)
        {
            if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            var collision = new Collision2D
            {
                collider = other,
                otherCollider = self,
                contacts = new[] { new ContactPoint2D { normal = normal, point = point } }
            };
            self.gameObject.SendMessage(message, collision);
        }

        /// <summary>The normal points from b to a.</summary>
        static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth, out Vector2 point)
        {
            normal = default(Vector2); depth = 0; point = default(Vector2);
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                Vector2 d = ca.Center - cb.Center;
                float dist = d.magnitude, r = ca.Radius + cb.Radius;
                if (dist >= r) return false;
                normal = dist > 1e-6f ? d * (1 / dist) : new Vector2(0, 1);
                depth = r - dist;
                point = cb.Center + normal * cb.Radius;
                return true;
            }
            if (a is BoxCollider2D && b is CircleCollider2D)
            {
                bool hit = Overlap(b, a, out normal, out depth, out point);
                normal = normal * -1;
                return hit;
            }
            if (a is CircleCollider2D c && b is BoxCollider2D box)
            {
                Vector2 center = c.Center, bc = box.Center, h = box.Half;
                var closest = new Vector2(Mathf.Clamp(center.x, bc.x - h.x, bc.x + h.x), Mathf.Clamp(center.y, bc.y - h.y, bc.y + h.y));
                Vector2 d = center - closest;
                float dist = d.magnitude, r = c.Radius;
                point = closest;
                if (dist > 1e-6f)
                {
                    if (dist >= r) return false;
                    normal = d * (1 / dist);
                    depth = r - dist;
                    return true;
                }
                return Inside(center - bc, h, r, out normal, out depth);
            }
            var ba2 = (BoxCollider2D)a; var bb2 = (BoxCollider2D)b;
            point = bb2.Center;
            return Inside(ba2.Center - bb2.Center, bb2.Half + ba2.Half, 0, out normal, out depth);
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
