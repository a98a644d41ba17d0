using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A button that shows an on or off state through its children "On" and "Off". A tap switches
    /// the state before the pressed listeners run, so they see the new state and may set it back.
    /// </summary>
    public class BaseToggleButton : BaseButton
    {
        private GameObject onState;
        private GameObject offState;
        private bool isOn;

        protected override void SetupButton()
        {
            base.SetupButton();
            onState = GetGameObject("On");
            offState = GetGameObject("Off");
            UpdateStateVisuals();
        }

        public void SetState(bool isOn)
        {
            this.isOn = isOn;
            UpdateStateVisuals();
        }

        public override void OnPressed()
        {
            SetState(!isOn);
            base.OnPressed();
        }

        private void UpdateStateVisuals()
        {
            if (onState != null)
            {
                onState.SetActive(isOn);
            }
            if (offState != null)
            {
                offState.SetActive(!isOn);
            }
        }
    }
}
