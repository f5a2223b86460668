// A plain stand-in for the Unity engine's 2D physics: bodies, colliders and the contacts that the
// host reports, with only the members the scripts call. Nothing is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None = 0, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;

        // The body's x and y; setting it moves the transform.
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // An impulse changes the velocity by force over mass, and mass is 1.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Collider2D : Behaviour
    {
        internal int touchedLayers;

        // A unit box about the object's position.
        public Bounds bounds => new Bounds(transform.position, new Vector3(1, 1, 0));

        // True for this frame where a reported contact's layer bit is in the mask.
        public bool IsTouchingLayers(int layerMask) => (touchedLayers & layerMask) != 0;
    }

    public class BoxCollider2D : Collider2D { }

    public class FixedJoint2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignoredPairs.Add((collider1, collider2));
            ignoredPairs.Add((collider2, collider1));
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore)
            {
                ignoredLayers.Add((layer1, layer2));
                ignoredLayers.Add((layer2, layer1));
            }
            else
            {
                ignoredLayers.Remove((layer1, layer2));
                ignoredLayers.Remove((layer2, layer1));
            }
        }

        internal static bool Ignored(Collider2D a, Collider2D b) => !a.enabled || !b.enabled
            || ignoredPairs.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer));
    }
}
