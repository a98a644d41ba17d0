/*
 * Wraps Unity's InputField. During Awake it binds the Placeholder and Text children as the field's
 * placeholder and text component, and routes the field's end-edit and value-changed events to its
 * own listener lists. Callers subscribe with AddListener for end edit, and with the OnValueChanged
 * overload that takes a handler for value changes. Each typed character passes through
 * ValidateInput, which subclasses can override; the base returns it unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.UI
{
    [RequireComponent(typeof(InputField))]
    public class BaseInputField : BaseUIElement
    {
        /// <summary>
        /// End-edit subscribers, added by AddListener and fired by OnEndEdit.
        /// </summary>
        private event GenericAction<string> endEditEvent;
        private event GenericAction<string> onValueChanged;

        protected InputField inputField;
        private Text placeHolder;
        private Text enteredText;

        public string Text
        {
            get { return inputField.text; }
            set { inputField.text = value; }
        }

        protected override void Awake()
        {
            base.Awake();
            SetupInputField();
        }

        public Text PlaceHolder
        {
            get { return placeHolder; }
        }

        protected virtual void SetupInputField()
        {
            inputField = GetComponent<InputField>();
            placeHolder = GetUIComponent<Text>("Placeholder");
            enteredText = GetUIComponent<Text>("Text");
            inputField.onEndEdit.AddListener(OnEndEdit);
            inputField.onValueChanged.AddListener(OnValueChanged);
            inputField.onValidateInput += ValidateInput;
            inputField.placeholder = placeHolder;
            inputField.textComponent = enteredText;
        }

        protected virtual void OnValueChanged(string text)
        {
            GenericEventHandlerHelper.Fire(onValueChanged, text);
        }

        /// <summary>
        /// The returned character replaces the typed one; Unity's InputField drops the character
        /// when '\0' is returned.
        /// </summary>
        protected virtual char ValidateInput(string text, int charindex, char addedchar)
        {
            return addedchar;
        }

        public virtual void AddListener(GenericAction<string> handler)
        {
            endEditEvent += handler;
        }

        /// <summary>
        /// Shares its name with the protected OnValueChanged(string) but is a separate overload:
        /// this one subscribes a handler, the other fires the event.
        /// </summary>
        public virtual void OnValueChanged(GenericAction<string> handler)
        {
            onValueChanged += handler;
        }

        public virtual void RemoveListener(GenericAction<string> handler)
        {
            endEditEvent -= handler;
        }

        public virtual void RemoveOnValueChangedListener(GenericAction<string> handler)
        {
            onValueChanged -= handler;
        }

        /// <summary>
        /// Clears both listener lists; the InputField bindings made in SetupInputField stay in
        /// place.
        /// </summary>
        public virtual void RemoveAllListeners()
        {
            endEditEvent = null;
            onValueChanged = null;
        }

        public virtual void OnEndEdit(string newText)
        {
            GenericEventHandlerHelper.Fire(endEditEvent, newText);
        }
    }
}
