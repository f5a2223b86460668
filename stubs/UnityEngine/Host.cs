// A plain stand-in for the Unity engine's player loop, time, input and log: the host's part that
// runs the scene one frame at a time, with keys and contacts that the caller reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { A, D, E, S, W, Space }

    public static class Time
    {
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only in the first frame a key is held.
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
    }

    public static class Host
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(Collider2D, Collider2D)> contacts = new List<(Collider2D, Collider2D)>();
        static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static float time;

        // Empties the scene and all that is kept between frames.
        public static void Clear()
        {
            scene.Clear();
            contacts.Clear();
            invokes.Clear();
            Input.held.Clear();
            Physics2D.ignoredPairs.Clear();
            Physics2D.ignoredLayers.Clear();
            time = 0;
        }

        // The physics reports that the two colliders touch in the next frame.
        public static void Touch(Collider2D a, Collider2D b) => contacts.Add((a, b));

        // One frame with these keys held: Start, FixedUpdate, the contacts, Update, then the due Invoke calls.
        public static void Frame(params KeyCode[] keys)
        {
            Input.heldBefore = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours(true)) Send(b, "FixedUpdate");
            foreach (Collider2D c in scene.SelectMany(g => g.GetComponents<Collider2D>())) c.touchedLayers = 0;
            foreach ((Collider2D a, Collider2D b) in contacts)
            {
                if (Physics2D.Ignored(a, b)) continue;
                Meet(a, b);
                Meet(b, a);
            }
            contacts.Clear();
            foreach (MonoBehaviour b in Behaviours(true)) Send(b, "Update");
            foreach (var call in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(call);
                if (scene.Contains(call.behaviour.gameObject)) Send(call.behaviour, call.method);
            }
        }

        internal static void Later(MonoBehaviour behaviour, string method, float delay) => invokes.Add((behaviour, method, time + delay));

        static void Meet(Collider2D self, Collider2D other)
        {
            self.touchedLayers |= 1 << other.gameObject.layer;
            foreach (MonoBehaviour b in self.GetComponents<MonoBehaviour>())
            {
                Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                Send(b, "OnTriggerEnter2D", other);
            }
        }

        // The enabled behaviours that have (or have not) started, of the objects still in the scene, looked at as they come.
        static IEnumerable<MonoBehaviour> Behaviours(bool started)
        {
            foreach (GameObject g in scene.ToList())
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                    if (b.enabled && b.started == started && scene.Contains(g)) yield return b;
        }

        // Calls the message by name, as Unity does, where the script declares it.
        internal static void Send(object target, string message, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
        }
    }
}
