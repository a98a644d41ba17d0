using Core.Localization;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// Base of the small UI parts that show a text: a label is a text id, shown in the current language and
    /// shown again on Refresh after the language changes. Text that is no id shows as it is.
    /// </summary>
    public class BaseUIElement : BaseUI
    {
        private string labelId;
        private object[] labelArgs;
        private LocalizableText localizableLabel;

        public virtual void SetLabel(string text)
        {
            SetLabel(text, new object[0]);
        }

        public virtual void SetLabel(string textId, params object[] args)
        {
            labelId = textId;
            labelArgs = args;
            localizableLabel = null;
            Refresh();
        }

        public virtual void SetLabel(LocalizableText text)
        {
            labelId = null;
            labelArgs = null;
            localizableLabel = text;
            Refresh();
        }

        public virtual void Refresh()
        {
            if (localizableLabel != null)
            {
                SetText(localizableLabel.ToString());
            }
            else if (labelId != null)
            {
                SetText(Localize.Text(labelId, labelArgs));
            }
        }

        protected virtual void SetText(string text)
        {
        }
    }
}
