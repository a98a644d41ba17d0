// Stand-in for the Unity engine: Image, a Graphic that shows a sprite, with its fill amount and aspect flag.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_PreserveAspect;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite != value)
                {
                    m_Sprite = value;
                    SetVerticesDirty();
                }
            }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                float clamped = Mathf.Clamp01(value);
                if (m_FillAmount != clamped)
                {
                    m_FillAmount = clamped;
                    SetVerticesDirty();
                }
            }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set
            {
                if (m_PreserveAspect != value)
                {
                    m_PreserveAspect = value;
                    SetVerticesDirty();
                }
            }
        }

        // Sizes the rectangle to the sprite's pixel size, as the engine does.
        public override void SetNativeSize()
        {
            if (m_Sprite == null || rectTransform == null)
            {
                return;
            }
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = m_Sprite.rect.size;
            SetVerticesDirty();
        }
    }
}
