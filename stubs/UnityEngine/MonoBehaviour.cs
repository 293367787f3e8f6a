// Stand-in for UnityEngine.MonoBehaviour (script life cycle, coroutines) and the yield instructions.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A script component. Awake and OnEnable run when it is added to an active object (or when the object
    /// first becomes active), Start before its first Update, then Update/LateUpdate/FixedUpdate every frame
    /// (see UnityHost.Step); OnDisable and OnDestroy at the end. Messages are found by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;
        internal bool m_running;

        /// <summary>Awake (once), then OnEnable if enabled and active.</summary>
        internal void Wake()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                UnityHost.AddBehaviour(this);
                UnityHost.CallMessage(this, "Awake", null);
            }
            if (m_enabled && !m_running && !m_destroyed && m_gameObject.activeInHierarchy)
            {
                m_running = true;
                UnityHost.CallMessage(this, "OnEnable", null);
            }
        }

        internal void Disable()
        {
            m_running = false;
            UnityHost.CallMessage(this, "OnDisable", null);
        }

        /// <summary>The end of a script: OnDisable, OnDestroy (if it ever woke), no more coroutines.</summary>
        internal void Finish()
        {
            if (m_destroyed)
            {
                return;
            }
            if (m_running)
            {
                Disable();
            }
            if (m_awoken)
            {
                UnityHost.CallMessage(this, "OnDestroy", null);
            }
            m_destroyed = true;
            UnityHost.StopCoroutines(this, null);
            UnityHost.RemoveBehaviour(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return UnityHost.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            return UnityHost.StartCoroutine(this, routine, null);
        }

        /// <summary>Starts the coroutine method of that name (any visibility); StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = UnityHost.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("StartCoroutine: " + GetType().Name + " has no method " + methodName);
                return null;
            }
            return UnityHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            UnityHost.StopCoroutines(this, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            if (routine != null)
            {
                UnityHost.StopCoroutines(this, routine);
            }
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_name;
        internal object m_wait;
        internal float m_until;
        internal int m_frame;
        internal bool m_done;
        internal Coroutine m_waiter;
    }

    /// <summary>Waits the given seconds of scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    /// <summary>Resumes after LateUpdate of the frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A load; here every load ends at once, so it is done when made.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            get { return true; }
        }
    }

    /// <summary>The result of a resource load, the asset in asset.</summary>
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;

        public Object asset
        {
            get { return m_asset; }
        }
    }
}
