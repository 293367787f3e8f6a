// The host side of the Unity stand-in: the frame loop (UnityHost), simulated Time, and Debug's log lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the engine: Step() plays one frame of 1/60 s (Start, FixedUpdate, Update, coroutines,
    /// LateUpdate, end-of-frame coroutines, then the destroys due). Runs and tests drive it frame by frame.
    /// </summary>
    public static class UnityHost
    {
        private class DestroyEntry
        {
            public Object obj;
            public float time;
        }

        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<DestroyEntry> s_destroys = new List<DestroyEntry>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Application.persistentDataPath; by default &lt;repo&gt;/persistent. Tests point it elsewhere.</summary>
        public static string PersistentDataPath
        {
            get { return Application.persistentDataPath; }
            set
            {
                Application.s_persistentDataPath = value;
                PlayerPrefs.ClearCache();
            }
        }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            Time.Advance();
            MonoBehaviour[] all = s_behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
            {
                if (mb.m_running && !mb.m_started && !mb.m_destroyed)
                {
                    mb.m_started = true;
                    if (CallMessage(mb, "Start", null) is IEnumerator routine)
                    {
                        StartCoroutine(mb, routine, null);
                    }
                }
            }
            // FixedUpdate runs exactly once per frame here, before Update, and fixedDeltaTime does
            // not change that; Unity runs it as many times per frame as fixedDeltaTime steps fit,
            // possibly none.
            CallAll(all, "FixedUpdate");
            CallAll(all, "Update");
            RunCoroutines(false);
            Animation.AdvanceAll();
            CallAll(all, "LateUpdate");
            RunCoroutines(true);
            RunDestroys();
        }

        /// <summary>
        /// Destroys every object and clears time, coroutines, the PlayerPrefs/Resources caches, the touch
        /// state (UICamera) and what tests set on the phone SDK stand-in.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_destroyed && go.transform.m_parent == null)
                {
                    try
                    {
                        go.DestroyNow();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_destroys.Clear();
            Time.Clear();
            Animation.Clear();
            PlayerPrefs.ClearCache();
            Resources.ClearCache();
            UICamera.Reset();
            PhoneSdk.Reset();
        }

        /// <summary>Calls a message (e.g. OnApplicationPause with true) on every live script that has it.</summary>
        public static void SendMessageToAll(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (!mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
                {
                    CallMessage(mb, methodName, value);
                }
            }
        }

        /// <summary>The scene's root objects, active or not, in the order they were made.</summary>
        public static GameObject[] Roots()
        {
            return s_objects.FindAll(go => go.transform.m_parent == null).ToArray();
        }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            s_objects.Remove(go);
        }

        internal static List<GameObject> SceneObjects()
        {
            return s_objects;
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            s_behaviours.Add(mb);
        }

        internal static void RemoveBehaviour(MonoBehaviour mb)
        {
            s_behaviours.Remove(mb);
        }

        private static void CallAll(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour mb in all)
            {
                if (mb.m_running && mb.m_started && !mb.m_destroyed)
                {
                    CallMessage(mb, message, null);
                }
            }
        }

        /// <summary>A method of that name on the type or its bases, any visibility (one-argument form preferred if none without).</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters && (found == null || m.GetParameters().Length == 0))
                    {
                        found = m;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_methods[(type, name)] = found;
            return found;
        }

        /// <summary>
        /// Calls a message on a script; an exception is logged (as the engine does) and the frame goes on.
        /// The result is the method's return value (null if it has none or there is no such method).
        /// </summary>
        internal static object CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null)
            {
                return null;
            }
            try
            {
                object[] args = null;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    Type p = ps[0].ParameterType;
                    args = new[] { arg ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
                }
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null)
            {
                return null;
            }
            if (owner.m_destroyed || owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("StartCoroutine: " + owner.m_gameObject?.name + " is not active");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_name = name };
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        /// <summary>Runs a coroutine to its next yield and records what it waits for.</summary>
        private static void Advance(Coroutine co)
        {
            while (true)
            {
                bool more;
                try
                {
                    more = co.m_routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (co.m_done)
                {
                    return;
                }
                if (!more)
                {
                    Complete(co);
                    return;
                }
                object y = co.m_routine.Current;
                co.m_frame = Time.frameCount;
                co.m_wait = y;
                if (y is IEnumerator nested)
                {
                    Coroutine child = new Coroutine { m_owner = co.m_owner, m_routine = nested, m_waiter = co };
                    co.m_wait = child;
                    s_coroutines.Add(child);
                    Advance(child);
                    return;
                }
                if (y is Coroutine other)
                {
                    if (other.m_done)
                    {
                        continue;
                    }
                    if (other.m_waiter == null)
                    {
                        other.m_waiter = co;
                    }
                    return;
                }
                if (y is WaitForSeconds w)
                {
                    co.m_until = Time.time + w.m_seconds;
                }
                return;
            }
        }

        private static void Complete(Coroutine co)
        {
            co.m_done = true;
            s_coroutines.Remove(co);
            Coroutine waiter = co.m_waiter;
            if (waiter != null && !waiter.m_done && waiter.m_wait == co && !waiter.m_owner.m_destroyed)
            {
                waiter.m_wait = null;
                Advance(waiter);
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done)
                {
                    continue;
                }
                if (co.m_owner.m_destroyed || !co.m_owner.m_gameObject.activeInHierarchy)
                {
                    co.m_done = true;
                    s_coroutines.Remove(co);
                    continue;
                }
                if (IsReady(co, endOfFrame))
                {
                    Advance(co);
                }
            }
        }

        private static bool IsReady(Coroutine co, bool endOfFrame)
        {
            object w = co.m_wait;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || Time.frameCount <= co.m_frame)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.time >= co.m_until;
            }
            if (w is Coroutine c)
            {
                return c.m_done;
            }
            if (w is WWW www)
            {
                return www.isDone;
            }
            if (w is AsyncOperation op)
            {
                return op.isDone;
            }
            return true;
        }

        /// <summary>Stops the owner's coroutines: all (which null), by method name or by IEnumerator.</summary>
        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_owner == (object)owner && (which == null || co.m_routine == which || (which is string s && co.m_name == s)))
                {
                    co.m_done = true;
                    s_coroutines.Remove(co);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_destroys.Add(new DestroyEntry { obj = obj, time = t > 0f ? Time.time + t : 0f });
        }

        private static void RunDestroys()
        {
            foreach (DestroyEntry e in s_destroys.ToArray())
            {
                if (Time.time >= e.time)
                {
                    s_destroys.Remove(e);
                    try
                    {
                        e.obj.DestroyNow();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Simulated time: every frame is 1/60 s (scaled by timeScale for time and deltaTime), summed in double
    /// so that a wait of N seconds is N*60 frames.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Every frame counts as exactly 1/60 s of unscaled time here, whereas Unity's frames last
        /// as long as they really take; e.g. 120 Steps at timeScale 0.5 give time 1 and
        /// realtimeSinceStartup 2.
        /// </summary>
        private const float Frame = 1f / 60f;
        private static float s_timeScale = 1f;
        private static double s_time;
        private static double s_unscaled;

        public static float time
        {
            get { return (float)s_time; }
        }

        public static float deltaTime { get; private set; } = Frame;

        /// <summary>
        /// Returns deltaTime as it is, unlike Unity, which smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }

        /// <summary>
        /// Counts simulated frames of 1/60 s each, not wall-clock time as Unity does.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)s_unscaled; }
        }

        public static float fixedDeltaTime { get; set; } = Frame;

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return s_timeScale; }
            set
            {
                s_timeScale = value;
                deltaTime = Frame * value;
            }
        }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = Frame * s_timeScale;
            s_time += s_timeScale / 60.0;
            s_unscaled += 1 / 60.0;
        }

        internal static void Clear()
        {
            s_time = 0;
            s_unscaled = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = Frame;
        }
    }

    /// <summary>Log lines on standard output, one a message: "Warning: ..." and "Error: ..." for the other kinds.</summary>
    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, one line per message with line breaks turned into spaces or "
        /// | ", rather than to Unity's console with a stack trace.
        /// </summary>
        private static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(prefix + text.Replace("\r\n", " | ").Replace('\n', ' ').Replace('\r', ' '));
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        /// <summary>An exception as one error line: its type, message and where it was thrown.</summary>
        public static void LogException(Exception exception)
        {
            // Keeps only trimmed stack frames that do not start with "at System.", and adds no
            // further frame once the text has reached 400 characters; Unity logs the whole
            // exception with its full stack.
            string where = "";
            foreach (string frame in (exception.StackTrace ?? "").Split('\n'))
            {
                if (!frame.Trim().StartsWith("at System.") && where.Length < 400)
                {
                    where += " " + frame.Trim();
                }
            }
            Write("Error: ", exception.GetType().Name + ": " + exception.Message + where);
        }
    }
}
