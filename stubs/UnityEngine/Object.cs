// A plain stand-in for the Unity engine: objects and components, with only the members the
// scripts call. No physics simulation, no rendering, no animation playback.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object leaves the scene at once: Find no longer sees it.
        public static void Destroy(Object obj) => Host.scene.Remove(obj as GameObject);

        // There is one scene, so nothing is ever unloaded.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Host.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Host.scene.Find(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.scene.Find(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the method of that name once the time has passed.
        public void Invoke(string methodName, float time) => Host.Later(this, methodName, time);
    }
}
