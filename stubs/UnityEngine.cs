// Stand-in for the Unity engine, which can't be had here: only the members the game's scripts call,
// and the frame loop (Engine) that Unity itself runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object o)
        {
            // Removes at once, whereas Unity delays destruction until after the current Update
            // loop.
            var component = o as Component;
            if (component != null) { component.gameObject.components.Remove(component); }
            else { GameObject.All.Remove((GameObject)o); }
        }

        /// <summary>
        /// Empty body: Reset still clears the object, whereas Unity keeps such an object across
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene, in the order they were made.
        public static List<GameObject> All = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>
        /// Ignores activeSelf, whereas Unity's GetComponentInChildren by default returns components
        /// only on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) { return own; }
            foreach (var child in All.Where(g => g.transform.parent == transform))
            {
                var found = child.GetComponentInChildren<T>();
                if (found != null) { return found; }
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform
    {
        public Vector3 position;
        public Transform parent;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour { }

    public class AudioClip : Object { }

    public static class Resources
    {
        // The game's sounds are missing: each clip is blank, named by its path.
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip.name); }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // What Unity does each frame: advance Time, Start each enabled behaviour once before its first Update,
    // then Update every enabled behaviour of every active object.
    public static class Engine
    {
        public static float FrameTime = 0.05f;

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            var behaviours = GameObject.All.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf && behaviour.gameObject.components.Contains(behaviour)) { Call(behaviour, "Update"); }
            }
        }

        // Unloads the scene.
        public static void Reset()
        {
            GameObject.All.Clear();
            Time.time = 0;
        }

        // Calls a behaviour's method by name, private ones included, as Unity does (and its SendMessage).
        public static void Call(Component component, string method)
        {
            var found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (found != null) { found.Invoke(component, null); }
        }
    }
}
