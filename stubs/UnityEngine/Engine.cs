// Engine stand-in: the player loop that the host drives (frames, life cycle, messages, coroutines, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        public static TextWriter Out = Console.Out;
        public static bool QuitRequested;
        public static int ExceptionCount;
        internal static bool PrefabMode;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> s_TimedDestroy = new List<KeyValuePair<float, Object>>();
        static readonly List<Behaviour> s_Deferred = new List<Behaviour>();
        static int s_DeferDepth;
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        internal class Invocation
        {
            public readonly string method;
            public float time;
            public readonly float repeat;

            public Invocation(string method, float time, float repeat)
            {
                this.method = method;
                this.time = time;
                this.repeat = repeat;
            }
        }

        public static void Print(string line)
        {
            Out.WriteLine(line);
            Out.Flush();
        }

        // Forgets every object, scene, preference and input: a new start of the player.
        public static void Reset()
        {
            s_Objects.Clear();
            s_DestroyQueue.Clear();
            s_TimedDestroy.Clear();
            s_Deferred.Clear();
            s_DeferDepth = 0;
            PrefabMode = false;
            QuitRequested = false;
            ExceptionCount = 0;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.Reset();
            Physics.Reset();
        }

        // Creates the objects of a prefab: they stay outside the scenes until instantiated.
        public static GameObject CreatePrefab(string name, Action<GameObject> build)
        {
            bool old = PrefabMode;
            PrefabMode = true;
            try
            {
                GameObject go = new GameObject(name);
                build(go);
                return go;
            }
            finally
            {
                PrefabMode = old;
            }
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return s_Objects.Where(g => !g.m_Destroyed && !g.m_IsPrefab && !g.isPrefab).ToList();
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.m_Components.ToList())
                {
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    {
                        yield return c;
                    }
                }
            }
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        static bool IsLive(GameObject go)
        {
            return !go.isPrefab && !go.m_Destroyed;
        }

        // Defers Awake and OnEnable until a whole scene or clone is built and wired.
        public static void BeginDefer()
        {
            s_DeferDepth++;
        }

        public static void EndDefer()
        {
            if (--s_DeferDepth > 0)
            {
                return;
            }
            List<Behaviour> list = s_Deferred.ToList();
            s_Deferred.Clear();
            foreach (Behaviour b in list)
            {
                Wake(b);
            }
        }

        internal static void Added(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || !IsLive(c.m_GameObject))
            {
                return;
            }
            if (s_DeferDepth > 0)
            {
                s_Deferred.Add(b);
            }
            else
            {
                Wake(b);
            }
        }

        static void Wake(Behaviour b)
        {
            if (b.m_Destroyed || !b.m_GameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake");
            }
            if (b.m_Enabled && !b.m_OnEnabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
            {
                b.m_OnEnabled = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            if (!IsLive(go) || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Transform t in go.transform.Descendants(true))
            {
                if (!t.m_GameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (Behaviour b in t.m_GameObject.m_Components.OfType<Behaviour>().ToList())
                {
                    if (s_DeferDepth > 0)
                    {
                        s_Deferred.Add(b);
                    }
                    else
                    {
                        Wake(b);
                    }
                }
            }
        }

        internal static void Deactivated(GameObject go)
        {
            if (!IsLive(go))
            {
                return;
            }
            foreach (Behaviour b in go.m_Components.OfType<Behaviour>().ToList())
            {
                Disable(b);
                MonoBehaviour m = b as MonoBehaviour;
                if (m != null)
                {
                    m.StopAllCoroutines();
                }
            }
        }

        static void Disable(Behaviour b)
        {
            if (b.m_OnEnabled)
            {
                b.m_OnEnabled = false;
                Call(b, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!IsLive(b.m_GameObject) || !b.m_GameObject.activeInHierarchy)
            {
                return;
            }
            if (b.m_Enabled)
            {
                if (s_DeferDepth > 0)
                {
                    s_Deferred.Add(b);
                }
                else
                {
                    Wake(b);
                }
            }
            else
            {
                Disable(b);
            }
        }

        internal static void Reparented(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now && !wasActive)
            {
                Activate(go);
            }
            else if (!now && wasActive)
            {
                foreach (Transform t in go.transform.Descendants(true))
                {
                    Deactivated(t.m_GameObject);
                }
            }
        }

        // Calls a message by name on a behaviour, private methods too; returns whether it had one.
        public static bool Call(MonoBehaviour b, string method, object[] args, bool anyArgs)
        {
            MethodInfo m = Find(b.GetType(), method, args.Length);
            if (m == null && anyArgs && args.Length == 1)
            {
                m = Find(b.GetType(), method, 0);
                args = new object[0];
            }
            if (m == null)
            {
                return false;
            }
            Run(b, m, args);
            return true;
        }

        internal static void Call(Behaviour b, string method, params object[] args)
        {
            MonoBehaviour m = b as MonoBehaviour;
            if (m != null)
            {
                Call(m, method, args, false);
            }
        }

        internal static object Invoke(MonoBehaviour b, string method, object[] args)
        {
            MethodInfo m = Find(b.GetType(), method, args.Length);
            return m == null ? null : m.Invoke(b, args);
        }

        static void Run(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(b, args);
                IEnumerator routine = result as IEnumerator;
                if (routine != null)
                {
                    b.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            string key = type.FullName + ":" + name + ":" + argc;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argc);
                if (found != null)
                {
                    break;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.m_Enabled && b.m_Awoken && !b.m_PendingDestroy && !b.m_Destroyed)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        static bool StillRunning(MonoBehaviour b)
        {
            return !b.m_Destroyed && !b.m_PendingDestroy && b.m_Enabled && !b.m_GameObject.m_PendingDestroy && b.m_GameObject.activeInHierarchy;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Running())
            {
                if (!b.m_Started && StillRunning(b))
                {
                    b.m_Started = true;
                    Call(b, "Start");
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (b.m_Started && StillRunning(b))
                {
                    Call(b, message);
                }
            }
        }

        // Sends a message to every running behaviour, such as OnApplicationFocus.
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (StillRunning(b))
                {
                    Call(b, message, args, false);
                }
            }
        }

        // One frame of the player loop.
        public static void Step()
        {
            SceneManagement.SceneManager.ProcessLoads();
            Time.Advance();
            Input.BeginFrame();
            RunStarts();
            if (Time.timeScale > 0f)
            {
                // FixedUpdate and the physics step run exactly once per Step whenever the time
                // scale is above zero, while Unity runs them as many times as the fixed timestep
                // fits into the time that passed, which can be none or several in one frame.
                Send("FixedUpdate");
                Physics.Simulate();
            }
            RunStarts();
            Send("Update");
            // Running leaves out disabled behaviours, so their coroutines stay listed but pause
            // until the behaviour is enabled again; in Unity, disabling a MonoBehaviour does not
            // halt its coroutines, and only deactivating its GameObject or destroying it does.
            foreach (MonoBehaviour b in Running())
            {
                foreach (Coroutine c in b.m_Coroutines.ToList())
                {
                    if (StillRunning(b) && c.Ready())
                    {
                        c.Step();
                    }
                }
                RunInvokes(b);
            }
            Send("LateUpdate");
            foreach (KeyValuePair<float, Object> d in s_TimedDestroy.ToList())
            {
                if (Time.time >= d.Key)
                {
                    s_TimedDestroy.Remove(d);
                    ScheduleDestroy(d.Value, 0f);
                }
            }
            FlushDestroy();
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Step();
            }
        }

        static void RunInvokes(MonoBehaviour b)
        {
            foreach (Invocation i in b.m_Invokes.ToList())
            {
                if (!StillRunning(b) || !b.m_Invokes.Contains(i) || Time.time < i.time)
                {
                    continue;
                }
                if (i.repeat > 0f)
                {
                    i.time += i.repeat;
                }
                else
                {
                    b.m_Invokes.Remove(i);
                }
                Call(b, i.method, new object[0], false);
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj == null)
            {
                return;
            }
            if (t > 0f)
            {
                s_TimedDestroy.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
                return;
            }
            obj.m_PendingDestroy = true;
            if (!s_DestroyQueue.Contains(obj))
            {
                s_DestroyQueue.Add(obj);
            }
        }

        static void FlushDestroy()
        {
            while (s_DestroyQueue.Count > 0)
            {
                Object o = s_DestroyQueue[0];
                s_DestroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform t in go.transform.Descendants(true).Reverse().ToList())
                {
                    foreach (Component c in t.m_GameObject.m_Components.ToList())
                    {
                        DestroyComponent(c);
                    }
                    t.m_GameObject.m_Destroyed = true;
                    s_Objects.Remove(t.m_GameObject);
                }
                if (go.transform.m_Parent != null)
                {
                    go.transform.m_Parent.m_Children.Remove(go.transform);
                }
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                DestroyComponent(comp);
                comp.m_GameObject.m_Components.Remove(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            Behaviour b = c as Behaviour;
            if (b != null && IsLive(c.m_GameObject))
            {
                Disable(b);
                if (b.m_Awoken)
                {
                    Call(b, "OnDestroy");
                }
                MonoBehaviour m = b as MonoBehaviour;
                if (m != null)
                {
                    m.m_Coroutines.Clear();
                    m.m_Invokes.Clear();
                }
            }
            c.m_Destroyed = true;
        }

        // Destroys every object of the scenes that a single scene load replaces.
        internal static void UnloadAll()
        {
            foreach (GameObject go in LiveObjects().Where(g => g.transform.m_Parent == null && !g.m_DontDestroy).ToList())
            {
                DestroyNow(go);
            }
            s_DestroyQueue.Clear();
            s_TimedDestroy.Clear();
        }

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            BeginDefer();
            try
            {
                bool old = PrefabMode;
                PrefabMode = false;
                GameObject clone = CloneTree(source, map);
                PrefabMode = old;
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                {
                    Remap(pair.Value, map);
                }
                if (parent != null)
                {
                    clone.transform.SetParent(parent, false);
                }
                return map[original];
            }
            finally
            {
                EndDefer();
            }
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name + (source.transform.m_Parent == null ? "(Clone)" : ""));
            go.tag = source.tag;
            go.layer = source.layer;
            go.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.m_Components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)c.ShallowCopy();
                copy.m_GameObject = go;
                Behaviour b = copy as Behaviour;
                if (b != null)
                {
                    b.m_Awoken = b.m_Started = b.m_OnEnabled = false;
                }
                MonoBehaviour m = copy as MonoBehaviour;
                if (m != null)
                {
                    m.m_Coroutines = new List<Coroutine>();
                    m.m_Invokes = new List<Invocation>();
                }
                go.m_Components.Add(copy);
                map[c] = copy;
                Added(copy);
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject cc = CloneTree(child.m_GameObject, map);
                cc.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        static void Remap(Object target, Dictionary<Object, Object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "m_GameObject" || f.IsInitOnly)
                    {
                        continue;
                    }
                    object v = f.GetValue(target);
                    object mapped = RemapValue(v, map);
                    if (!ReferenceEquals(v, mapped))
                    {
                        f.SetValue(target, mapped);
                    }
                }
            }
        }

        static object RemapValue(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : v;
            }
            Array a = v as Array;
            if (a != null && a.Rank == 1)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(RemapValue(copy.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = v as IList;
            if (list != null && v.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list)
                {
                    copy.Add(RemapValue(e, map));
                }
                return copy;
            }
            if (v != null && v.GetType().IsValueType && !v.GetType().IsPrimitive && !v.GetType().IsEnum && v.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object boxed = v;
                foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    f.SetValue(boxed, RemapValue(f.GetValue(boxed), map));
                }
                return boxed;
            }
            return v;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        float m_WaitUntil;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        internal bool Ready()
        {
            if (m_Done)
            {
                return false;
            }
            if (m_Wait is WaitForSeconds)
            {
                return Time.time >= m_WaitUntil;
            }
            if (m_Wait is AsyncOperation)
            {
                return ((AsyncOperation)m_Wait).isDone;
            }
            if (m_Wait is WWW)
            {
                return ((WWW)m_Wait).Wait();
            }
            if (m_Wait is Coroutine)
            {
                return ((Coroutine)m_Wait).m_Done;
            }
            // Any other yielded value, null and WaitForEndOfFrame included, resumes in the next
            // frame's coroutine pass after Update; in Unity, WaitForEndOfFrame resumes at the end
            // of the same frame.
            return true;
        }

        internal void Step()
        {
            m_Wait = null;
            while (m_Stack.Count > 0 && !m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null && !(current is CustomYieldInstruction))
                {
                    m_Stack.Push(nested);
                    continue;
                }
                if (current is CustomYieldInstruction)
                {
                    m_Stack.Push(new Waiter((CustomYieldInstruction)current));
                    return;
                }
                m_Wait = current;
                WaitForSeconds w = current as WaitForSeconds;
                if (w != null)
                {
                    m_WaitUntil = Time.time + w.m_Seconds;
                }
                return;
            }
            if (m_Stack.Count == 0 && !m_Done)
            {
                Stop();
            }
        }

        class Waiter : IEnumerator
        {
            readonly CustomYieldInstruction m_Instruction;

            public Waiter(CustomYieldInstruction instruction)
            {
                m_Instruction = instruction;
            }

            public object Current
            {
                get { return null; }
            }

            public bool MoveNext()
            {
                return m_Instruction.keepWaiting;
            }

            public void Reset()
            {
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
        /// <summary>
        /// This is a plain event, so a handler added after Complete has run is never called, while
        /// Unity calls a handler added to a finished operation at once.
        /// </summary>
        public event Action<AsyncOperation> completed;

        public float progress
        {
            // This stub reports only 0 or 1, while Unity reports values in between and holds at
            // 0.9 while allowSceneActivation is false.
            get { return isDone ? 1f : 0f; }
        }

        internal void Complete()
        {
            isDone = true;
            if (completed != null)
            {
                completed(this);
            }
        }
    }
}
