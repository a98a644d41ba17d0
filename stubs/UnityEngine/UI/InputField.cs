// Stand-in for the Unity engine: InputField, an editable text. Setting text fires onValueChanged when it
// changes and updates the label: textComponent shows the text (as asterisks for a password), and the
// placeholder shows only while the text is empty. onValidateInput is the game's filter for typed characters:
// Type (the host's keyboard) types each character through it, a '\0' from it dropping the character, and
// ends the edit (onEndEdit).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum InputType
        {
            Standard,
            AutoCorrect,
            Password
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] private string m_Text = "";
        [SerializeField] private Text m_TextComponent;
        [SerializeField] private Graphic m_Placeholder;
        [SerializeField] private InputType m_InputType = InputType.Standard;
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        private OnValidateInput m_OnValidateInput;

        public string text
        {
            get { return m_Text; }
            set
            {
                // Unlike Unity, which also runs onValidateInput, the content-type checks and the
                // character limit on text set here, this stub only turns null into empty.
                string newText = value ?? "";
                if (m_Text == newText)
                {
                    return;
                }
                m_Text = newText;
                UpdateLabel();
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set
            {
                m_TextComponent = value;
                UpdateLabel();
            }
        }

        public Graphic placeholder
        {
            get { return m_Placeholder; }
            set
            {
                m_Placeholder = value;
                UpdateLabel();
            }
        }

        public InputType inputType
        {
            get { return m_InputType; }
            set
            {
                m_InputType = value;
                UpdateLabel();
            }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public OnValidateInput onValidateInput
        {
            get { return m_OnValidateInput; }
            set { m_OnValidateInput = value; }
        }

        internal void Type(string typed)
        {
            text = "";
            foreach (char character in typed)
            {
                // With no validator, every character is kept; Unity would still check it against
                // the field's character validation.
                char added = m_OnValidateInput != null ? m_OnValidateInput(m_Text, m_Text.Length, character) : character;
                if (added != '\0')
                {
                    text = m_Text + added;
                }
            }
            m_OnEndEdit.Invoke(m_Text);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            if (m_Placeholder != null)
            {
                m_Placeholder.enabled = m_Text.Length == 0;
            }
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_InputType == InputType.Password ? new string('*', m_Text.Length) : m_Text;
            }
        }
    }
}
