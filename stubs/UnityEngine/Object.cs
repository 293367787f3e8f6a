// Stand-in for UnityEngine.Object (the base of every engine object) and the engine's script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. Once destroyed it compares equal to null and converts to false.
    /// </summary>
    public class Object
    {
        private static int s_nextId;
        internal bool m_destroyed;
        internal int m_id = ++s_nextId;
        private string m_name;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public override string ToString()
        {
            return (m_name ?? "") + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && m_destroyed;
        }

        public override int GetHashCode()
        {
            return m_id;
        }

        private static bool IsNull(Object o)
        {
            return (object)o == null || o.m_destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        /// <summary>Copies an object: a GameObject (or a component's GameObject) deeply, with children and components.</summary>
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>Destroys the object at the end of the frame, or once t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            UnityHost.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            obj.DestroyNow();
        }

        /// <summary>Does nothing here: this host has one scene and never unloads it, so every object outlives scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>The first component of the type on an active object, in the order the objects were made.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in UnityHost.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>Destroys the object now (overridden by GameObject and Component).</summary>
        internal virtual void DestroyNow()
        {
            m_destroyed = true;
        }

        /// <summary>A shallow copy, for objects that are not GameObjects or components.</summary>
        internal virtual Object CloneShallow()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_id = ++s_nextId;
            copy.m_destroyed = false;
            return copy;
        }
    }

    /// <summary>Makes copies of GameObjects as Instantiate does: children, components and their fields.</summary>
    internal static class Cloner
    {
        private static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>
        /// The copy is a root placed where the original is in the world (or at position/rotation when given),
        /// before its scripts wake. Returns the copy of original (the GameObject or the component).
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("Instantiate: nothing to copy (null or destroyed)");
            }
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                return original.CloneShallow();
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, (Component)pair.Value, map);
                }
            }
            copy.transform.position = position ?? srcGo.transform.position;
            copy.transform.rotation = rotation ?? srcGo.transform.rotation;
            copy.EnterScene();
            return map[original];
        }

        private static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf;
            go.m_placeholder = src.m_placeholder;
            go.layer = src.layer;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_gameObject = go;
                go.m_components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.m_children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.m_parent = t;
                t.m_children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>
        /// Fields copied: of the stand-ins' own classes every instance field (the engine's state), of the game's
        /// classes the public and [SerializeField] ones holding values, strings, engine objects or arrays and
        /// lists of those; never readonly, [NonSerialized] or delegate fields. The others keep what the copy's
        /// constructor gave them.
        /// </summary>
        private static List<FieldInfo> FieldsOf(Type type)
        {
            if (s_fields.TryGetValue(type, out List<FieldInfo> list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool kept = t.Assembly == typeof(Object).Assembly || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Copyable(f.FieldType));
                    if (kept && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            s_fields[type] = list;
            return list;
        }

        private static bool Copyable(Type t)
        {
            if (t.IsArray)
            {
                return Copyable(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Copyable(t.GetGenericArguments()[0]);
            }
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
        }

        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b)
            {
                ((Behaviour)dst).m_enabled = b.m_enabled;
            }
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
            }
        }

        /// <summary>A field's value for the copy: engine objects in the copied tree mapped to their copies, arrays and lists copied.</summary>
        private static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            if (v is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    n.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return n;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list)
                {
                    n.Add(CopyValue(e, map));
                }
                return n;
            }
            return v;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_type;

        public RequireComponent(Type requiredComponent)
        {
            m_type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
