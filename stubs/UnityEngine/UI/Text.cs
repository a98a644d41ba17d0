// Stand-in for the Unity engine: Text, a Graphic that shows a string.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? "";
                if (m_Text != newText)
                {
                    m_Text = newText;
                    SetVerticesDirty();
                }
            }
        }
    }
}
