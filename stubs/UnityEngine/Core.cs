// Stand-in for the Unity engine, the host, which is not rebuilt: scene objects, components and the
// engine's own part (lifecycle calls, the frame step, coroutines and Invoke), only as far as the
// game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A component's name stays its own unset field here, unlike Unity, where a component's
        /// name is its GameObject's name.
        /// </summary>
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var gameObject in GameObject.all)
                if (gameObject.activeSelf && gameObject.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return all.Find(gameObject => gameObject.activeSelf && gameObject.tag == tag);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
                Engine.Enable(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// Wakes the components at the first activation, then calls OnEnable or OnDisable on each change.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            // Only this object's components are enabled or disabled, and its children keep their
            // state, unlike Unity, where deactivating a parent disables the components below it
            // too.
            foreach (var component in components.ToArray())
                if (value)
                    Engine.Enable(component);
                else
                    Engine.Disable(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int GetSiblingIndex()
        {
            // A root object always gives 0 here, unlike Unity, which gives its place among the
            // scene's root objects.
            return parent == null ? 0 : parent.children.IndexOf(this);
        }

        public void SetAsLastSibling()
        {
            // Setting the parent again moves this transform to the end of its children.
            parent = parent;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, null, routine);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, methodName, (IEnumerator)Engine.Call(this, methodName));
        }

        public void StartCoroutine(string methodName, object value)
        {
            Engine.Run(this, methodName, (IEnumerator)Engine.Call(this, methodName, value));
        }

        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }
    }

    public class ScriptableObject : Object
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's player loop. Frame is what the host calls once a frame: it runs pending Starts,
    /// then resumes the coroutines that are due and the Invoke calls whose time has come.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        internal static double time;
        static int frame;
        static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes =
            new List<(MonoBehaviour, string, double)>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            // No Update or LateUpdate is called on any behaviour, unlike Unity, which calls them
            // every frame on each active behaviour.
            while (starting.Count > 0)
            {
                var behaviour = starting[0];
                starting.RemoveAt(0);
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var routine in routines.ToArray())
                if (routines.Contains(routine) && routine.frame < frame && time >= routine.until)
                    Step(routine);
            foreach (var invoke in invokes.ToArray())
                if (time >= invoke.due && invokes.Remove(invoke))
                    Call(invoke.owner, invoke.method);
        }

        /// <summary>
        /// Ends every object, coroutine and pending call of the scene, as a scene load does: active
        /// behaviours get OnDisable, and every woken one OnDestroy.
        /// </summary>
        internal static void Clear()
        {
            foreach (var gameObject in GameObject.all.ToArray())
                foreach (var component in gameObject.components.ToArray())
                {
                    if (gameObject.activeSelf)
                        Disable(component);
                    if (component is MonoBehaviour behaviour && behaviour.awoken)
                        Call(behaviour, "OnDestroy");
                }
            GameObject.all.Clear();
            starting.Clear();
            routines.Clear();
            invokes.Clear();
        }

        internal static void Enable(Component component)
        {
            if (!(component is MonoBehaviour behaviour))
                return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            Call(behaviour, "OnEnable");
            if (!behaviour.started && !starting.Contains(behaviour))
                starting.Add(behaviour);
        }

        internal static void Disable(Component component)
        {
            if (!(component is MonoBehaviour behaviour) || !behaviour.awoken)
                return;
            Call(behaviour, "OnDisable");
            starting.Remove(behaviour);
            routines.RemoveAll(routine => routine.owner == behaviour);
        }

        internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
        {
            var routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>
        /// Calls a method by name, private or public, as the engine does for messages.
        /// </summary>
        internal static object Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, flags);
                if (method != null)
                    return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            return null;
        }
    }
}
