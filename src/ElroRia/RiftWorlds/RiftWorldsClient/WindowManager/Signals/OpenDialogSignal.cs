/*
 * Declares OpenDialogSignal, which carries a DialogNames value and a TransitionContext; senders
 * here pass subclasses, a plain context or null.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals
{
    public class OpenDialogSignal : Signal<DialogNames, TransitionContext>
    {
    }
}
