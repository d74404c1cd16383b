// Stand-in for the Unity engine's physics: a plain 2D step (bodies move by their velocity, circle
// colliders report when they start and stop overlapping; no gravity, no bounce, no solver), the
// zero-distance CircleCast, and the 3D box raycast and camera mapping that the touch area uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class PhysicsMaterial2D : Object { }
    public struct ContactPoint2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        // The other body's object: its rigidbody's, else its collider's, as in Unity.
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point, normal;
        public Transform transform => collider ? collider.transform : null;
    }

    public static class Physics2D
    {
        internal static readonly Dictionary<(CircleCollider2D, CircleCollider2D), bool> touching =
            new Dictionary<(CircleCollider2D, CircleCollider2D), bool>();

        static List<CircleCollider2D> Colliders() => Object.FindObjectsOfType<CircleCollider2D>().Where(c => c.enabled).ToList();
        static bool Overlap(Vector3 p, float radius, CircleCollider2D c) =>
            (new Vector3(p.x, p.y) - new Vector3(c.transform.position.x, c.transform.position.y)).magnitude < radius + c.radius;

        // Only the zero-distance cast that the scripts use: an overlap test at origin.
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            var c = Colliders().FirstOrDefault(k => (layerMask & (1 << k.gameObject.layer)) != 0 && Overlap(origin, radius, k));
            if (!c) return default;
            var n = (new Vector3(origin.x, origin.y) - c.transform.position).normalized;
            return new RaycastHit2D { collider = c, normal = n, point = c.transform.position + n * c.radius };
        }

        internal static void Step()
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>().Where(r => !r.isKinematic))
                rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;
            var cs = Colliders();
            var bodies = cs.ToDictionary(c => c, c => c.attachedRigidbody);
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (var i = 0; i < cs.Count; i++)
                for (var j = i + 1; j < cs.Count; j++)
                {
                    CircleCollider2D a = cs[i], b = cs[j];
                    // A pair needs a body, and two colliders of one body never touch (both null is equal too).
                    if (a.gameObject == b.gameObject || bodies[a] == bodies[b] ||
                        !Overlap(a.transform.position, a.radius, b)) continue;
                    now.Add((a, b));
                    if (touching.ContainsKey((a, b))) continue;
                    var trigger = touching[(a, b)] = a.isTrigger || b.isTrigger;
                    Send(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                    Send(b, a, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                }
            foreach (var p in touching.Keys.Where(p => !now.Contains(p)).ToList())
            {
                if (touching[p]) { Send(p.Item1, p.Item2, "OnTriggerExit2D"); Send(p.Item2, p.Item1, "OnTriggerExit2D"); }
                touching.Remove(p);
            }
        }

        // To the collider's object and, where it differs, its rigidbody's.
        static void Send(Collider2D self, Collider2D other, string method)
        {
            var body = other.attachedRigidbody;
            object arg = method != "OnCollisionEnter2D" ? other
                : new Collision2D { collider = other, gameObject = body ? body.gameObject : other.gameObject };
            Engine.Message(self.gameObject, method, arg);
            var own = self.attachedRigidbody;
            if (own && own.gameObject != self.gameObject) Engine.Message(own.gameObject, method, arg);
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The ray looks along +z: it hits an active box whose x/y extent holds its start.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var box = Object.FindObjectsOfType<BoxCollider>().FirstOrDefault(b => b.enabled &&
                Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2 &&
                Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2);
            hitInfo = new RaycastHit { collider = box };
            return box;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
        // One pixel is one unit from the camera's position; z is the camera's z plus the point's.
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(position), Vector3.forward);
    }
}
