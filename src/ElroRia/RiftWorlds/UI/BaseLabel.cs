/*
 * Label backed by a TextMeshProUGUI component on the same object; SetupLabel, run from Awake,
 * finds it and passes its current text through SetLabel. Reads and writes tolerate a missing
 * label: text reads as empty, color reads as a default Color, and writes are skipped.
 */
using TMPro;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class BaseLabel : BaseUIElement
    {
        protected TextMeshProUGUI label;

        protected override void Awake()
        {
            base.Awake();
            SetupLabel();
        }

        protected virtual void SetupLabel()
        {
            label = GetUIComponent<TextMeshProUGUI>();
            SetLabel(label.text);
        }

        protected override void SetText(string text)
        {
            if (label != null)
            {
                label.text = text;
            }
        }

        public virtual Color GetColor()
        {
            // The default is all-zero, which is transparent black.
            return label != null ? label.color : new Color();
        }

        public virtual void SetColor(Color color)
        {
            if (label != null)
            {
                label.color = color;
            }
        }

        public virtual string GetText
		{
			get
			{
				return label == null ? string.Empty : label.text;
			}
		}
    }
}
