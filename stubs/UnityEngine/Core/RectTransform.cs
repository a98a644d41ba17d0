// Stand-in for the Unity engine: RectTransform, the Transform of UI objects: a rectangle placed by anchors,
// pivot, anchored position and size delta inside its parent's rectangle. No layout pass runs.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        /// <summary>
        /// This stub declares Edge, but it has no SetInsetAndSizeFromParentEdge, which is the Unity
        /// method that takes an Edge.
        /// </summary>
        public enum Edge
        {
            Left,
            Right,
            Top,
            Bottom
        }

        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);

        internal override void CopyLocal(Transform other)
        {
            base.CopyLocal(other);
            RectTransform rect = other as RectTransform;
            if (rect != null)
            {
                m_AnchorMin = rect.m_AnchorMin;
                m_AnchorMax = rect.m_AnchorMax;
                m_Pivot = rect.m_Pivot;
                m_SizeDelta = rect.m_SizeDelta;
            }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { Keep(() => m_AnchorMin = value); }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { Keep(() => m_AnchorMax = value); }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { m_Pivot = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        private RectTransform ParentRect
        {
            get { return parent as RectTransform; }
        }

        // The point of the parent's rectangle that the anchored position is measured from, in the parent's local space.
        private Vector2 AnchorReference
        {
            get
            {
                RectTransform parentRect = ParentRect;
                if (parentRect == null)
                {
                    return Vector2.zero;
                }
                Rect r = parentRect.rect;
                return new Vector2(
                    r.xMin + r.width * Mathf.Lerp(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x),
                    r.yMin + r.height * Mathf.Lerp(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
            }
        }

        // Changing the anchors keeps the anchored position, as the engine does.
        private void Keep(System.Action change)
        {
            Vector2 anchored = anchoredPosition;
            change();
            anchoredPosition = anchored;
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 reference = AnchorReference;
                return new Vector2(localPosition.x - reference.x, localPosition.y - reference.y);
            }
            set
            {
                Vector2 reference = AnchorReference;
                localPosition = new Vector3(reference.x + value.x, reference.y + value.y, localPosition.z);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get
            {
                Vector2 anchored = anchoredPosition;
                return new Vector3(anchored.x, anchored.y, localPosition.z);
            }
            set
            {
                anchoredPosition = new Vector2(value.x, value.y);
                Vector3 local = localPosition;
                local.z = value.z;
                localPosition = local;
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta;
                RectTransform parentRect = ParentRect;
                if (parentRect != null)
                {
                    Rect p = parentRect.rect;
                    size.x += (m_AnchorMax.x - m_AnchorMin.x) * p.width;
                    size.y += (m_AnchorMax.y - m_AnchorMin.y) * p.height;
                }
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get
            {
                Rect r = rect;
                Vector2 anchored = anchoredPosition;
                return new Vector2(anchored.x + r.xMin, anchored.y + r.yMin) - AnchorCornerOffset(m_AnchorMin);
            }
            set
            {
                Vector2 change = value - offsetMin;
                m_SizeDelta -= change;
                anchoredPosition += new Vector2(change.x * (1f - m_Pivot.x), change.y * (1f - m_Pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get
            {
                Rect r = rect;
                Vector2 anchored = anchoredPosition;
                return new Vector2(anchored.x + r.xMax, anchored.y + r.yMax) - AnchorCornerOffset(m_AnchorMax);
            }
            set
            {
                Vector2 change = value - offsetMax;
                m_SizeDelta += change;
                anchoredPosition += new Vector2(change.x * m_Pivot.x, change.y * m_Pivot.y);
            }
        }

        // Where an anchor corner lies relative to the anchor reference point, in the parent's space.
        private Vector2 AnchorCornerOffset(Vector2 anchor)
        {
            RectTransform parentRect = ParentRect;
            if (parentRect == null)
            {
                return Vector2.zero;
            }
            Rect p = parentRect.rect;
            return new Vector2(
                (anchor.x - Mathf.Lerp(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x)) * p.width,
                (anchor.y - Mathf.Lerp(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y)) * p.height);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            RectTransform parentRect = ParentRect;
            Rect p = parentRect != null ? parentRect.rect : new Rect(0f, 0f, 0f, 0f);
            Vector2 delta = m_SizeDelta;
            if (axis == Axis.Horizontal)
            {
                delta.x = size - (m_AnchorMax.x - m_AnchorMin.x) * p.width;
            }
            else
            {
                delta.y = size - (m_AnchorMax.y - m_AnchorMin.y) * p.height;
            }
            m_SizeDelta = delta;
        }

        /// <summary>
        /// Unity logs an error and returns when the array is null or has fewer than four elements.
        /// This stub writes straight into the array, so such an array throws here.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++)
            {
                fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
            }
        }
    }
}
