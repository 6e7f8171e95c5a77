// A plain stand-in for the Unity engine (not Unity's code): bodies, box colliders, collisions and clicks.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Unity's default: the body falls.</summary>
        public float gravityScale = 1;
    }

    /// <summary>An axis-aligned box of size × localScale around the object's position.</summary>
    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal (float minX, float minY, float maxX, float maxY) Box()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float hx = System.Math.Abs(size.x * s.x) / 2, hy = System.Math.Abs(size.y * s.y) / 2;
            return (p.x - hx, p.y - hy, p.x + hx, p.y + hy);
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit2D
    {
        /// <summary>null when the ray hit no collider.</summary>
        public Transform transform;
        public override string ToString() => transform is null ? "no hit" : transform.gameObject.name;
    }

    public class Camera : Behaviour
    {
        /// <summary>Maps a screen point to the world one to one.</summary>
        public static Camera main { get; } = new Camera();
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, -10), new Vector3(0, 0, 1));
    }

    public static class Physics2D
    {
        /// <summary>The active collider under the point, or a hit whose transform is null.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, Mathf.Infinity);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            foreach (BoxCollider2D c in World.Colliders())
            {
                var b = c.Box();
                if (origin.x >= b.minX && origin.x <= b.maxX && origin.y >= b.minY && origin.y <= b.maxY)
                    return new RaycastHit2D { transform = c.transform };
            }
            return new RaycastHit2D();
        }
    }
}
