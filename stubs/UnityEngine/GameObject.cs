// Stand-in for UnityEngine.GameObject, Component and Behaviour: the object tree, components, activation, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class LayerMask
    {
        /// <summary>0 for "Default", the layer every object starts on; -1 for any other name (no other layer is set up here).</summary>
        public static int NameToLayer(string layerName)
        {
            // Only "Default" gives a layer in this stub. Unity also answers its built-in layers,
            // such as "UI" with 5, and any layers set up in the project, and gives -1 only for
            // names that are not defined.
            return layerName == "Default" ? 0 : -1;
        }
    }

    /// <summary>
    /// A scene object: a Transform plus components. Objects built from a placeholder prefab (missing art)
    /// answer a look-up of a missing child or component with a new blank one.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal bool m_placeholder;
        private readonly Transform m_transform;

        public int layer;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>A GameObject in the scene or not (an asset, or a copy being built).</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (inScene)
            {
                m_inScene = true;
                UnityHost.Register(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
        }

        [Obsolete]
        public bool active
        {
            get { return activeInHierarchy; }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy)
            {
                ActivationChanged(!was);
            }
        }

        /// <summary>Runs Awake/OnEnable (or OnDisable, stopping coroutines) down the part of the tree whose state changed.</summary>
        internal void ActivationChanged(bool nowActive)
        {
            if (!m_inScene || m_destroyed)
            {
                return;
            }
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    if (nowActive)
                    {
                        mb.Wake();
                    }
                    else if (mb.m_running)
                    {
                        mb.Disable();
                        UnityHost.StopCoroutines(mb, null);
                    }
                }
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                if (child.gameObject.m_activeSelf)
                {
                    child.gameObject.ActivationChanged(nowActive);
                }
            }
        }

        /// <summary>Puts a copy (and its children) into the scene and wakes its behaviours, as Instantiate does.</summary>
        internal void EnterScene()
        {
            MarkInScene();
            if (activeInHierarchy)
            {
                ActivationChanged(true);
            }
        }

        internal void MarkInScene()
        {
            if (!m_inScene)
            {
                m_inScene = true;
                UnityHost.Register(this);
            }
            foreach (Transform child in m_transform.m_children)
            {
                child.gameObject.MarkInScene();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return m_transform;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_type != null && GetComponent(req.m_type) == null)
                {
                    AddComponent(req.m_type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (m_inScene && activeInHierarchy && c is MonoBehaviour mb)
            {
                mb.Wake();
            }
            return c;
        }

        /// <summary>Whether a look-up of a missing component may add one (placeholder objects only).</summary>
        private bool CanMake(Type type)
        {
            return m_placeholder && !m_destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Component c = FindOwn(type);
            // Unity never adds a component on a look-up and gives null here. This stub instead
            // adds one to a placeholder object, so its result is a fresh component whose Awake has
            // run if the object is in the scene and active.
            if (c == null && CanMake(type))
            {
                c = AddComponent(type);
            }
            return c;
        }

        private Component FindOwn(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
            {
                if (c is T t && !c.m_destroyed)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            List<Component> found = new List<Component>();
            Collect(typeof(T), found, true);
            if (found.Count > 0)
            {
                return (T)(object)found[0];
            }
            return (T)(object)(CanMake(typeof(T)) ? AddComponent(typeof(T)) : null);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<Component> found = new List<Component>();
            Collect(typeof(T), found, false);
            return found.ConvertAll(c => (T)(object)c).ToArray();
        }

        /// <summary>Components of the type on this object and its active children, depth first (the first only if first).</summary>
        private void Collect(Type type, List<Component> found, bool first)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    found.Add(c);
                    if (first)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in m_transform.m_children)
            {
                child.gameObject.Collect(type, found, first);
                if (first && found.Count > 0)
                {
                    return;
                }
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                Component c = t.gameObject.FindOwn(typeof(T));
                if (c != null)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        /// <summary>Calls the method of that name (any visibility) on every MonoBehaviour of this object that has one.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    UnityHost.CallMessage(mb, methodName, value);
                }
            }
        }

        /// <summary>Finds an active object by name, or by a path "a/b" ("/a/b" from a root).</summary>
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            bool rooted = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in UnityHost.SceneObjects())
            {
                if (go.name != first || !go.activeInHierarchy || (rooted && go.transform.m_parent != null))
                {
                    continue;
                }
                if (slash < 0)
                {
                    return go;
                }
                Transform t = go.transform.FindPath(path.Substring(slash + 1), false);
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }
            if (m_inScene && activeInHierarchy)
            {
                ActivationChanged(false);
            }
            DestroyTree();
            m_transform.Detach();
        }

        private void DestroyTree()
        {
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.Finish();
                }
                c.m_destroyed = true;
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            m_destroyed = true;
            UnityHost.Unregister(this);
        }
    }

    /// <summary>Base of everything attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject?.transform; }
        }

        public override string name
        {
            get { return m_gameObject?.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_gameObject.GetComponentsInChildren<T>();
        }

        internal override void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }
            if (this is Transform)
            {
                Debug.LogError("Destroy: the Transform of " + name + " goes only with its GameObject");
                return;
            }
            if (this is MonoBehaviour mb)
            {
                mb.Finish();
            }
            m_destroyed = true;
            m_gameObject?.m_components.Remove(this);
        }
    }

    /// <summary>A component that can be enabled or disabled (OnEnable/OnDisable for scripts).</summary>
    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                if (this is MonoBehaviour mb && !m_destroyed && m_gameObject != null && m_gameObject.m_inScene && m_gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        mb.Wake();
                    }
                    else if (mb.m_running)
                    {
                        mb.Disable();
                    }
                }
            }
        }
    }
}
