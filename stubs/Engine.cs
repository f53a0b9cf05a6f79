// Stand-in for the Unity engine: a plain replacement for the members of UnityEngine that the
// project calls, so that its code runs outside Unity. It has no scene, renderer or frame loop:
// coroutines wait on a clock of their own, moved on by whoever plays the engine
// (EngineClock.Advance).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var obj in GameObject.live)
            {
                foreach (var com in obj.components)
                {
                    if (com is T)
                    {
                        return (T)(Object)com;
                    }
                }
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        // Destroys a game object at once (Unity waits for the end of the frame) and runs
        // OnDestroy of each of its components.
        public static void Destroy(Object target)
        {
            var obj = (GameObject)target;
            GameObject.live.Remove(obj);
            obj.destroyed = true;
            foreach (var com in obj.components)
            {
                com.destroyed = true;
                GameObject.Invoke(com, "OnDestroy");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)GameObject.Invoke(this, methodName);
            EngineClock.Run(this, routine);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Registers the component, then runs its Awake, as Unity does.
        public Component AddComponent(Type componentType)
        {
            var com = (Component)Activator.CreateInstance(componentType);
            com.gameObject = this;
            components.Add(com);
            Invoke(com, "Awake");
            return com;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(item => type.IsInstanceOfType(item));
        }

        public static GameObject Find(string name)
        {
            return live.Find(item => item.name == name);
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var com in components.ToArray())
            {
                received |= Invoke(com, methodName, value) != Missing;
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        static readonly object Missing = new object();

        // Finds the method by name whatever its access, also where a base class declares it
        // private; a component without it is skipped.
        internal static object Invoke(Component target, string methodName, params object[] args)
        {
            var method = FindMethod(target.GetType(), methodName);
            if (method == null)
            {
                return Missing;
            }
            var given = method.GetParameters().Length == 0 ? new object[0] : args;
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, given, null);
        }

        static MethodInfo FindMethod(Type type, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var method in t.GetMethods(flags))
                {
                    if (method.Name == methodName && method.GetParameters().Length <= 1)
                    {
                        return method;
                    }
                }
            }
            return null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Stand-in only: the engine's clock. A coroutine that yields WaitForSeconds resumes when
    // Advance moves the clock to its time; one that yields anything else resumes with no wait.
    // Coroutines of a destroyed object stop, as in Unity.
    public static class EngineClock
    {
        class Waiting
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        static readonly List<Waiting> waiting = new List<Waiting>();

        public static float time { get; private set; }

        public static void Advance(float seconds)
        {
            float end = time + seconds;
            while (true)
            {
                Waiting next = null;
                foreach (var item in waiting)
                {
                    if (item.resumeAt <= end && (next == null || item.resumeAt < next.resumeAt))
                    {
                        next = item;
                    }
                }
                if (next == null)
                {
                    break;
                }
                waiting.Remove(next);
                time = next.resumeAt;
                Run(next.owner, next.routine);
            }
            time = end;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner == null || !routine.MoveNext())
            {
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            waiting.Add(new Waiting { owner = owner, routine = routine, resumeAt = time + (wait == null ? 0 : wait.seconds) });
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("[error] " + message);
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath
        {
            get { return System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        // Stand-in only: whether the game asked to quit.
        public static bool quitAsked { get; private set; }

        public static void Quit()
        {
            quitAsked = true;
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // max is exclusive for integers, as in Unity.
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)source.NextDouble();
        }
    }
}
