// Stand-in for the Unity engine: Transform, an object's place in the hierarchy with its local and world
// position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition = Vector3.zero;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        // Takes over another transform's place in the hierarchy, when a GameObject's Transform becomes a RectTransform.
        internal void TakePlaceOf(Transform other)
        {
            m_Parent = other.m_Parent;
            m_Children.AddRange(other.m_Children);
            CopyLocal(other);
            if (m_Parent != null)
            {
                m_Parent.m_Children[m_Parent.m_Children.IndexOf(other)] = this;
            }
        }

        internal virtual void CopyLocal(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalRotation = other.m_LocalRotation;
            m_LocalScale = other.m_LocalScale;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return m_Parent == null ? this : m_Parent.root; }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
            return m_Parent == null ? inParent : m_Parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(Divide(unrotated.x, m_LocalScale.x), Divide(unrotated.y, m_LocalScale.y), Divide(unrotated.z, m_LocalScale.z));
        }

        private static float Divide(float value, float by)
        {
            return by == 0f ? 0f : value / by;
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            return Quaternion.Inverse(rotation) * direction;
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z), Space.Self);
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Translate(new Vector3(x, y, z), relativeTo);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion delta = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                m_LocalRotation = m_LocalRotation * delta;
            }
            else
            {
                rotation = delta * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 0f)
            {
                rotation = Quaternion.LookRotation(direction, Vector3.up);
            }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == m_Parent)
            {
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            else
            {
                PlayerLoop.RemoveRoot(gameObject);
            }
            m_Parent = newParent;
            if (newParent != null)
            {
                newParent.m_Children.Add(this);
                if (newParent.gameObject.m_InScene && !gameObject.m_InScene)
                {
                    PlayerLoop.MarkInScene(gameObject, true);
                }
            }
            else if (gameObject.m_InScene)
            {
                PlayerLoop.AddRoot(gameObject);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                m_LocalScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            bool isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive)
            {
                PlayerLoop.Activate(gameObject);
            }
            else if (wasActive && !isActive)
            {
                PlayerLoop.Deactivate(gameObject);
            }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public int GetSiblingIndex()
        {
            return m_Parent == null ? PlayerLoop.RootIndex(gameObject) : m_Parent.m_Children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // For a root object this stub changes nothing. In Unity, SetSiblingIndex on a root
            // object reorders the roots of its scene.
            if (m_Parent == null)
            {
                return;
            }
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Insert(Mathf.Clamp(index, 0, m_Parent.m_Children.Count), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.m_Parent)
            {
                if (t == parent)
                {
                    return true;
                }
            }
            return false;
        }

        public void DetachChildren()
        {
            foreach (Transform child in m_Children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public IEnumerator GetEnumerator()
        {
            // The stub enumerates a snapshot of the children, so reparenting them inside a foreach
            // does not skip any. Unity's enumerator reads the live child list by index.
            return m_Children.ToArray().GetEnumerator();
        }
    }
}
