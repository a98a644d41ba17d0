/*
 * A popup base that wires an optional close button at a fixed child path to Close. The transition
 * context can hide that button, after which it is left out of listener registration.
 */
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.MetaLoop.WM;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI
{
    public abstract class PopupWithClose : BasePopup
    {
        private BaseButton closeButton;

        protected PopupWithClose()
        {
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            this.closeButton = this.GetUIComponent<BaseButton>("UICanvas/Background/CloseButton");
        }

        protected override void OnContextChanged()
        {
            base.OnContextChanged();
            PopupDialogTransitionContext context = this.GetContext<PopupDialogTransitionContext>();
            // Clearing the field makes RegisterView and UnRegisterView skip the button. A missing
            // context leaves the button shown.
            if ((closeButton != null) && (context != null) && (context.ShowCloseButton == false))
            {
                closeButton.SetVisible(false);
                closeButton = null;
            }
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            if (this.closeButton != null)
            {
                this.closeButton.AddPressedListener(this.OnPressedClose);
            }
        }

        /// <summary>
        /// Removes the listener before base teardown, the reverse of RegisterView's order.
        /// </summary>
        protected override void UnRegisterView()
        {
            if (this.closeButton != null)
            {
                this.closeButton.RemovePressedListener(this.OnPressedClose);
            }
            
            base.UnRegisterView();
        }

        /// <summary>
        /// Virtual so subclasses can change what the close button does.
        /// </summary>
        protected virtual void OnPressedClose()
        {
            this.Close();
        }
    }
}
