// Stand-in for TextMesh Pro (compiled into the engine stand-in): TMP_Text, the base of TextMesh Pro's text
// graphics, with its text and its alpha (the colour's alpha).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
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

        public float alpha
        {
            get { return color.a; }
            set
            {
                Color c = color;
                c.a = value;
                color = c;
            }
        }
    }
}
