// A plain stand-in for the Unity engine: objects, components, behaviours and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool destroyed;

        // A GameObject leaves the scene, a component leaves its GameObject.
        public static void Destroy(Object obj)
        {
            // Takes effect at once and calls no OnDestroy, whereas Unity destroys the object after
            // the current Update loop and calls OnDestroy on its behaviours.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.scene.Remove(gameObject);
                foreach (Object component in gameObject.components)
                    component.destroyed = true;
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        // As in Unity, a destroyed object equals null.
        private static bool Alive(Object obj) => !(obj is null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        // The objects of the current scene, in the order they were made.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        private Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.m_Type0.IsInstanceOfType))
                    AddComponent(required.m_Type0);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        // The stand-in keeps no hierarchy: the object itself is searched.
        public T GetComponentInChildren<T>() => GetComponent<T>();

        internal static IEnumerable<T> Active<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the coroutine through at once.
        public void StartCoroutine(IEnumerator routine)
        {
            // Unity runs the routine only up to its first yield and resumes it in later frames;
            // here no frame passes between the steps.
            while (routine.MoveNext()) { }
        }

        // Awake, Start and Update are private methods, called by name as Unity does.
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
    }

    // Unity's frame loop: the engine's part calls Frame once a frame.
    public static class Engine
    {
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = GameObject.Active<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && behaviour != null)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour != null && behaviour.gameObject.activeSelf)
                    behaviour.Call("Update");
            SceneManager.EndFrame();
        }
    }
}
