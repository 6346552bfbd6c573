// Stand-in for the Unity engine: only what the plugin and the host's part call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class AudioSource : Component
    {
        public float maxDistance { get; set; }
    }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        // The object itself counts among its children; there is no hierarchy.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return components.OfType<T>().ToArray();
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components) Call(component, methodName);
        }

        // Calls a private method by name, as the engine calls Awake and Start.
        private static void Call(Component component, string methodName)
        {
            component.GetType()
                .GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)
                ?.Invoke(component, null);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
