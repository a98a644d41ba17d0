/*
 * A button whose text is shown on the first BaseLabel found among its children.
 */
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI
{
    /// <summary>
    /// Represents a button with a label
    /// </summary>
    [DisallowMultipleComponent]
    public class LabeledButton : BaseButton
    {
        private BaseLabel label;

        #region Protected Overriden Methods

        /// <summary>
        /// SetText depends on this lookup, so SetupButton must have run and found a label first.
        /// </summary>
        protected override void SetupButton()
        {
            base.SetupButton();
            this.label = this.GetComponentInChildren<BaseLabel>();
        }

        protected override void SetText(string text)
        {
            this.label.SetLabel(text);
        }

        #endregion
    }
}
