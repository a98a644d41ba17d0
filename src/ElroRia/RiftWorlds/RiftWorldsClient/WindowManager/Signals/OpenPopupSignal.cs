/*
 * Declares OpenPopupSignal, which carries a PopupNames value and a TransitionContext, such as the
 * MessageBoxContext that ShopService sends.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals
{
    public class OpenPopupSignal : Signal<PopupNames, TransitionContext>
    {
    }
}
