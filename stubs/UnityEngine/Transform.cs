// Stand-in for UnityEngine.Transform / RectTransform: the hierarchy, plain stored positions, and Find that makes missing parts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        // World position is the local one plus the parent's (no rotation or scale).
        public Vector3 position
        {
            get { return m_Parent is null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent is null ? value : value - m_Parent.position; }
        }
        public Vector3 eulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Engine.ChangeActive(gameObject, () =>
            {
                Vector3 world = position;
                if (m_Parent is null) Engine.roots.Remove(gameObject); else m_Parent.children.Remove(this);
                m_Parent = parent;
                if (parent is null) Engine.roots.Add(gameObject); else parent.children.Add(this);
                if (worldPositionStays) position = world;
            });
        }

        public int childCount { get { return children.Count; } }
        public int GetChildCount() { return children.Count; }
        public Transform GetChild(int index) { return children[index]; }

        public int GetSiblingIndex() { return m_Parent is null ? Engine.roots.IndexOf(gameObject) : m_Parent.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (m_Parent is null) Move(Engine.roots, gameObject, index); else Move(m_Parent.children, this, index);
        }
        static void Move<T>(List<T> list, T item, int index)
        {
            list.Remove(item);
            list.Insert(Math.Clamp(index, 0, list.Count), item);
        }

        // Walks the '/' parts; a missing part is made as an empty active placeholder, except "(Clone)" names and
        // below a container (an object whose children only the code adds).
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = t.children.Find(c => c.m_GameObject.m_Name == part);
                // Unity's Find gives null for any missing child; this stub makes the part instead,
                // except in the two cases named above.
                if (next is null)
                {
                    if (part.EndsWith("(Clone)") || t.m_GameObject.container) return null;
                    next = Engine.Placeholder(part, t).transform;
                }
                t = next;
            }
            return t;
        }

        /// <summary>
        /// Only subtracts the world position here; Unity also undoes the rotation and scale of the
        /// transform.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 position) { return position - this.position; }

        // Live by index, as Unity's enumerator.
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }

        internal virtual void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localRotation = t.localRotation;
        }
    }

    // Every GameObject's transform is a RectTransform, so GetComponent<RectTransform>() always answers.
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchoredPosition
        {
            // Unity measures anchoredPosition from the anchors' reference point; here it is simply
            // the local position.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            var r = (RectTransform)t;
            anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta;
        }
    }
}
