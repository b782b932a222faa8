// Stand-in for the Unity engine: 2D bodies, circle colliders, line and circle casts, layers.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Moved by its velocity each fixed step. No gravity; drag slows it as the scene sets.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        /// <summary>For the host: the share of speed lost per second.</summary>
        public float drag;

        public void AddForce(Vector2 force)
        {
            velocity += force / mass * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(new[] { "Player", "Posleft", "Posright" }, layerName) is int i && i >= 0 ? 8 + i : -1;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The collider nearest to start that the segment touches, on a layer of layerMask.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            return Cast(start, end - start, 0, 1, layerMask);
        }

        /// <summary>
        /// The first collider that a circle swept from origin along direction touches within
        /// distance; 0 takes only what the circle touches where it stands.
        /// </summary>
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity)
        {
            direction.Normalize();
            return Cast(origin, direction, radius, distance, -1);
        }

        static RaycastHit2D Cast(Vector2 start, Vector2 d, float radius, float maxT, int layerMask)
        {
            var hit = new RaycastHit2D();
            float best = float.PositiveInfinity;
            foreach (CircleCollider2D c in Engine.Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                // Solves |start + d t - centre| = radius + c.radius for the first t.
                float r = radius + c.radius;
                Vector2 f = start - (Vector2)c.transform.position;
                float a = d.x * d.x + d.y * d.y;
                float b = 2 * (f.x * d.x + f.y * d.y);
                float k = f.x * f.x + f.y * f.y - r * r;
                float disc = b * b - 4 * a * k;
                float t = k <= 0 ? 0 : a == 0 || disc < 0 ? -1 : (-b - (float)Math.Sqrt(disc)) / (2 * a);
                if (t >= 0 && t <= maxT && t < best)
                {
                    best = t;
                    hit.collider = c;
                }
            }
            return hit;
        }
    }
}
