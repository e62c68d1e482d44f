// Stand-in for the Unity engine (UnityEngine): Transform (local and world pose, parent and children) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Vector3 m_Position;
        Quaternion m_Rotation = Quaternion.identity;
        Vector3 m_Scale = Vector3.one;
        Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get => m_Position; set => m_Position = value; }

        public Quaternion localRotation { get => m_Rotation; set => m_Rotation = value; }

        public Vector3 localScale { get => m_Scale; set => m_Scale = value; }

        public Vector3 position
        {
            get { return m_Parent is null ? m_Position : m_Parent.TransformPoint(m_Position); }
            set { m_Position = m_Parent is null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent is null ? m_Rotation : m_Parent.rotation * m_Rotation; }
            set { m_Rotation = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        // Ignores the skew a rotated parent would add, as a plain approximation.
        public Vector3 lossyScale => m_Parent is null ? m_Scale : Vector3.Scale(m_Parent.lossyScale, m_Scale);
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(m_Position, m_Rotation, m_Scale);
                return m_Parent is null ? local : m_Parent.localToWorldMatrix * local;
            }
        }

        // Setting it keeps the world pose, as Unity.
        public Transform parent { get => m_Parent; set => SetParent(value, true); }

        public Transform root => m_Parent is null ? this : m_Parent.root;
        public int childCount => m_Children.Count;
        public Transform GetChild(int index) => m_Children[index];
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent))
            {
                return;
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            Attach(parent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                m_Scale = parent is null ? scale : Divide(scale, parent.lossyScale);
            }
            Host.Refresh(gameObject);
        }

        internal void Attach(Transform parent)
        {
            if (m_Parent is object)
            {
                m_Parent.m_Children.RemoveAll(t => ReferenceEquals(t, this));
            }
            m_Parent = parent;
            if (parent is object)
            {
                parent.m_Children.Add(this);
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = m_Position + m_Rotation * Vector3.Scale(m_Scale, point);
            return m_Parent is null ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = m_Parent is null ? point : m_Parent.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(m_Rotation) * (p - m_Position), m_Scale);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
    }

    /// <summary>
    /// RectTransform here has only the two anchors, as plain fields; Unity's RectTransform also has
    /// pivot, sizeDelta, anchoredPosition and rect, which this stub lacks.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
    }
}
