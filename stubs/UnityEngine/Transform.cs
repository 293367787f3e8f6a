// Stand-in for UnityEngine.Transform: parent/children, look-up by name or path, local and world position, rotation, scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        private Vector3 m_localPosition;
        private Quaternion m_localRotation = Quaternion.identity;
        private Vector3 m_localScale = Vector3.one;

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_localRotation; }
            set { m_localRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        /// <summary>
        /// Write-only here; Unity's localEulerAngles can also be read.
        /// </summary>
        public Vector3 localEulerAngles
        {
            set { m_localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        /// <summary>
        /// Internal here, while Unity's lossyScale is public.
        /// </summary>
        internal Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * Vector3.Scale(lossyScale, p);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        /// <summary>Moves this transform under p (null: to the root), keeping its world placement if worldPositionStays.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent)
            {
                return;
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            GameObject go = gameObject;
            bool was = go.activeInHierarchy;
            Detach();
            m_parent = p;
            if (p != null)
            {
                p.m_children.Add(this);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (p != null && p.gameObject.m_inScene && !go.m_inScene)
            {
                go.EnterScene();
            }
            else if (was != go.activeInHierarchy)
            {
                go.ActivationChanged(!was);
            }
        }

        internal void Detach()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent = null;
            }
        }

        /// <summary>The child at index; on an object built from a placeholder prefab, missing ones are made blank ("Child0"...).</summary>
        public Transform GetChild(int index)
        {
            // Unity throws for an index past the last child; here an object built from a
            // placeholder prefab instead grows blank children up to that index, e.g. index 2 on
            // one with no children makes Child0, Child1 and Child2.
            while (index >= m_children.Count && index >= 0 && gameObject.m_placeholder && !gameObject.m_destroyed)
            {
                MakeChild("Child" + m_children.Count);
            }
            return m_children[index];
        }

        private Transform MakeChild(string name)
        {
            GameObject owner = gameObject;
            GameObject made = new GameObject(name, owner.m_inScene);
            made.m_placeholder = true;
            made.layer = owner.layer;
            made.transform.m_parent = this;
            m_children.Add(made.transform);
            return made.transform;
        }

        public void SetAsLastSibling()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent.m_children.Add(this);
            }
        }

        /// <summary>Finds a child by name or by a path "a/b" (inactive ones too).</summary>
        public Transform Find(string name)
        {
            // Unlike Unity, which gives null when a name on the path is missing, an object built
            // from a placeholder prefab here makes the missing child, blank, and goes on down the
            // path.
            return FindPath(name, true);
        }

        public Transform FindChild(string name)
        {
            return FindPath(name, true);
        }

        /// <summary>
        /// Walks the path one child name at a time. On an object built from a placeholder prefab a missing
        /// child is made, blank, when make is set.
        /// </summary>
        internal Transform FindPath(string path, bool make)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in t.m_children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    if (!make || !t.gameObject.m_placeholder || t.gameObject.m_destroyed)
                    {
                        return null;
                    }
                    next = t.MakeChild(part);
                }
                t = next;
            }
            return t;
        }
    }
}
