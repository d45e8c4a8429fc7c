// A plain stand-in for the Unity engine's 2D physics: bodies that move by their velocity, with no
// gravity and no push-back, axis-aligned boxes, their contact messages, rays and circle casts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse = 1 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Only impulses are asked for: with mass 1 the velocity changes by the force at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box on its transform's position, not turned or scaled.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        internal float distance;
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        /// <summary>Unity's own layer names; the host names the game's layers, as the project's
        /// settings would.</summary>
        public static readonly string[] layerNames =
            new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }.Concat(new string[26]).ToArray();
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static string LayerToName(int layer) => layerNames[layer] ?? "";

        public static int GetMask(params string[] layers) =>
            layers.Select(name => System.Array.IndexOf(layerNames, name)).Where(i => i >= 0).Sum(i => 1 << i);
    }

    public static class Physics2D
    {
        /// <summary>Every layer but Ignore Raycast.</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>The nearest box on the ray, or a hit with no collider.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Cast(origin, 0, direction, distance, layerMask).FirstOrDefault();

        /// <summary>Every box that the moving circle touches, nearest first; with distance 0, those
        /// within radius of the origin.</summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask = DefaultRaycastLayers) =>
            Cast(origin, radius, direction, distance, layerMask);

        static RaycastHit2D[] Cast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            direction = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (BoxCollider2D box in Engine.Components<BoxCollider2D>())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector2 center = box.transform.position, half = box.size / 2;
                float t;
                if (distance == 0)
                {
                    float dx = System.Math.Max(Mathf.Abs(origin.x - center.x) - half.x, 0);
                    float dy = System.Math.Max(Mathf.Abs(origin.y - center.y) - half.y, 0);
                    t = dx * dx + dy * dy <= radius * radius ? 0 : -1;
                }
                else
                {
                    t = Enter(origin, direction, center, half + new Vector2(radius, radius));
                }
                if (t >= 0 && t <= distance) hits.Add(new RaycastHit2D { collider = box, point = origin + direction * t, distance = t });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        /// <summary>How far along the ray it enters the box (0 when it starts inside), or -1.</summary>
        static float Enter(Vector2 origin, Vector2 direction, Vector2 center, Vector2 half)
        {
            float near = 0, far = float.PositiveInfinity;
            foreach ((float o, float d, float c, float h) in new[] { (origin.x, direction.x, center.x, half.x), (origin.y, direction.y, center.y, half.y) })
            {
                if (d == 0)
                {
                    if (Mathf.Abs(o - c) > h) return -1;
                    continue;
                }
                float a = (c - h - o) / d, b = (c + h - o) / d;
                near = System.Math.Max(near, System.Math.Min(a, b));
                far = System.Math.Min(far, System.Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }

        /// <summary>Where two boxes start to overlap and one of them has a body: OnTriggerEnter2D to
        /// both when either is a trigger, else OnCollisionEnter2D; OnTriggerExit2D when a trigger
        /// pair parts.</summary>
        internal static void Contacts()
        {
            BoxCollider2D[] boxes = Engine.Components<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)
                        || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && a.gameObject.inScene && b.gameObject.inScene)
                {
                    Engine.Send(a.gameObject, "OnTriggerExit2D", b);
                    Engine.Send(b.gameObject, "OnTriggerExit2D", a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Mathf.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Mathf.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }
    }
}
