// Stand-in for the Unity engine: Dropdown, a choice among a list of options. value is the index of the
// chosen option (kept within the list; onValueChanged fires when it changes); RefreshShownValue writes the
// chosen option's text into the caption Text, if the dropdown has one.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                m_Text = text;
            }

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField] private Text m_CaptionText = null;
        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] private int m_Value;
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set
            {
                m_Options = value;
                RefreshShownValue();
            }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                int clamped = Mathf.Clamp(value, 0, Mathf.Max(0, m_Options.Count - 1));
                if (m_Value == clamped)
                {
                    return;
                }
                m_Value = clamped;
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText != null)
            {
                m_CaptionText.text = m_Value < m_Options.Count && m_Options[m_Value] != null ? m_Options[m_Value].text : "";
            }
        }
    }
}
