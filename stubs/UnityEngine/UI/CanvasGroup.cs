// Stand-in for the Unity engine: CanvasGroup, the alpha and interaction switches of a UI subtree.
// interactable = false makes the controls below it not interactable (see Selectable.IsInteractable).
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public bool blocksRaycasts
        {
            get { return m_BlocksRaycasts; }
            set { m_BlocksRaycasts = value; }
        }
    }
}
