using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context
{
    /// <summary>
    /// What a popup with a close button is opened with: whether it shows that button.
    /// </summary>
    public class PopupDialogTransitionContext : TransitionContext
    {
        public PopupDialogTransitionContext(bool showCloseButton)
        {
            ShowCloseButton = showCloseButton;
        }

        public bool ShowCloseButton { get; private set; }
    }
}
