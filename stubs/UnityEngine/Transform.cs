// Stands in for UnityEngine.Transform and RectTransform: hierarchy, sibling order, local/world position, rotation, scale, anchored rect geometry.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal static readonly List<Transform> roots = new();
        [NonSerialized] internal Transform parentRaw;
        [NonSerialized] internal List<Transform> children = new();
        [SerializeField] internal Vector3 m_LocalPosition;
        [SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] internal Vector3 m_LocalScale = Vector3.one;

        public virtual Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 position
        {
            get => parentRaw == null ? localPosition : parentRaw.TransformPoint(localPosition);
            set => localPosition = parentRaw == null ? value : parentRaw.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentRaw == null ? m_LocalRotation : parentRaw.rotation * m_LocalRotation;
            set => m_LocalRotation = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentRaw == null ? m_LocalScale : Vector3.Scale(parentRaw.lossyScale, m_LocalScale);
        /// <summary>
        /// This property only has a setter here. In Unity, transform.forward can also be read,
        /// giving the rotated forward axis.
        /// </summary>
        public Vector3 forward { set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            var w = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + localPosition;
            return parentRaw == null ? w : parentRaw.TransformPoint(w);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = Quaternion.Inverse(m_LocalRotation) * ((parentRaw == null ? p : parentRaw.InverseTransformPoint(p)) - localPosition);
            static float D(float a, float b) => b == 0 ? 0 : a / b;
            return new Vector3(D(q.x, m_LocalScale.x), D(q.y, m_LocalScale.y), D(q.z, m_LocalScale.z));
        }

        public Transform parent { get => parentRaw; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentRaw) if (t == p) return true; return false; }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRaw) return;
            if (p != null && p.IsChildOf(this)) { Debug.LogError("SetParent: the new parent is a child of this transform."); return; }
            var (pos, rot, scale) = (position, rotation, lossyScale);
            SetParentRaw(p);
            if (worldPositionStays)
            {
                var ps = p == null ? Vector3.one : p.lossyScale;
                static float D(float a, float b) => b == 0 ? 0 : a / b;
                m_LocalScale = new Vector3(D(scale.x, ps.x), D(scale.y, ps.y), D(scale.z, ps.z));
                rotation = rot;
                position = pos;
            }
            Lifecycle.RefreshTree(gameObject);
        }

        internal void SetParentRaw(Transform p)
        {
            if (parentRaw == null) roots.Remove(this); else parentRaw.children.Remove(this);
            parentRaw = p;
            if (p == null) roots.Add(this); else p.children.Add(this);
        }

        List<Transform> Siblings => parentRaw == null ? roots : parentRaw.children;
        public int GetSiblingIndex() => Siblings.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            var s = Siblings;
            s.Remove(this);
            s.Insert(Math.Clamp(index, 0, s.Count), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null, true); }

        internal RectTransform ToRect()
        {
            var rt = new RectTransform { go = go, parentRaw = parentRaw, children = children, m_LocalRotation = m_LocalRotation, m_LocalScale = m_LocalScale };
            var s = Siblings;
            s[s.IndexOf(this)] = rt;
            foreach (var c in children) c.parentRaw = rt;
            rt.localPosition = m_LocalPosition;
            go.components[go.components.IndexOf(this)] = rt;
            destroyed = true;
            return rt;
        }
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] Vector2 m_AnchorMin = new(0.5f, 0.5f), m_AnchorMax = new(0.5f, 0.5f), m_Pivot = new(0.5f, 0.5f);
        [SerializeField] Vector2 m_AnchoredPosition, m_SizeDelta = new(100, 100);

        public Vector2 anchorMin { get => m_AnchorMin; set => m_AnchorMin = value; }
        public Vector2 anchorMax { get => m_AnchorMax; set => m_AnchorMax = value; }
        /// <summary>
        /// This property is write-only here. Unity's RectTransform.pivot can also be read.
        /// </summary>
        public Vector2 pivot { set => m_Pivot = value; }
        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
        public Vector2 offsetMin
        {
            get => m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
            set { var d = value - offsetMin; m_SizeDelta -= d; m_AnchoredPosition += Vector2.Scale(d, Vector2.one - m_Pivot); }
        }
        public Vector2 offsetMax
        {
            get => m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
            set { var d = value - offsetMax; m_SizeDelta += d; m_AnchoredPosition += Vector2.Scale(d, m_Pivot); }
        }

        Rect ParentRect => parentRaw is RectTransform p ? p.rect : default;
        public Rect rect
        {
            get
            {
                var size = Vector2.Scale(ParentRect.size, m_AnchorMax - m_AnchorMin) + m_SizeDelta;
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }
        Vector2 AnchorRef
        {
            get { var r = ParentRect; return r.min + Vector2.Scale(r.size, m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot)); }
        }
        public override Vector3 localPosition
        {
            get { var a = AnchorRef + m_AnchoredPosition; return new Vector3(a.x, a.y, m_LocalPosition.z); }
            set { m_AnchoredPosition = (Vector2)value - AnchorRef; m_LocalPosition.z = value.z; }
        }
    }
}
