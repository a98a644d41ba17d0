// Stand-in for the Unity engine: ScrollRect, a view that scrolls its content by drags. The scroll position is
// kept as normalizedPosition (0..1 on each axis; 0 is left and bottom): a drag moves it by the pointer's
// movement over the part of the content that does not fit in the view, and setting it fires onValueChanged.
// No layout runs and there is no inertia, so the content is not moved; velocity is what was last set.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Vector2 m_Velocity;
        private bool m_Dragging;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                Vector2 clamped = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (clamped == m_NormalizedPosition)
                {
                    return;
                }
                m_NormalizedPosition = clamped;
                m_OnValueChanged.Invoke(clamped);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            m_Velocity = Vector2.zero;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            Vector2 hidden = HiddenSize();
            Vector2 position = m_NormalizedPosition;
            if (m_Horizontal && hidden.x > 0f)
            {
                position.x -= eventData.delta.x / hidden.x;
            }
            if (m_Vertical && hidden.y > 0f)
            {
                position.y -= eventData.delta.y / hidden.y;
            }
            normalizedPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Dragging = false;
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        // How much larger the content is than the view, on each axis.
        private Vector2 HiddenSize()
        {
            RectTransform view = transform as RectTransform;
            if (m_Content == null || view == null)
            {
                return Vector2.zero;
            }
            Rect contentRect = m_Content.rect;
            Rect viewRect = view.rect;
            return new Vector2(contentRect.width - viewRect.width, contentRect.height - viewRect.height);
        }
    }
}
