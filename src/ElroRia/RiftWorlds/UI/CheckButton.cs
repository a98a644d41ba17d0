/*
 * Keeps a selected flag and shows the child "Checkmark" only while it is set; a selection made
 * before SetupButton runs is shown once it runs.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A button that shows a check mark, its child "Checkmark", while selected.
    /// </summary>
    public class CheckButton : BaseButton
    {
        private GameObject checkmark;
        private bool isSelected;

        protected override void SetupButton()
        {
            base.SetupButton();
            checkmark = GetGameObject("Checkmark");
            UpdateCheckmark();
        }

        public void SetSelected(bool selected)
        {
            isSelected = selected;
            UpdateCheckmark();
        }

        private void UpdateCheckmark()
        {
            // Without that child, GetGameObject logs a warning and gives null, so selecting only
            // changes the flag.
            if (checkmark != null)
            {
                checkmark.SetActive(isSelected);
            }
        }
    }
}
