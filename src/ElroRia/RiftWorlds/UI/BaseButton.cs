/*
 * Button backed by Unity's Button component; SetEnabled sets that component's interactable state
 * and this behaviour's enabled flag along with isEnabled.
 */
using UnityEngine.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    [RequireComponent(typeof(Button))]
    public class BaseButton : AbstractButton
    {
        private Button button;

        protected override void SetupButton()
        {
            button = GetComponent<Button>();
        }

        public override void SetEnabled(bool isEnabled)
        {
            // Before SetupButton has run, only isEnabled changes.
            if (button != null)
            {
                button.interactable = isEnabled;
                enabled = isEnabled;
            }

            base.SetEnabled(isEnabled);
        }
    }
}
