/*
 * Declares ClosedPopupSignal, a Signal whose dispatch carries one PopupNames value.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals
{
    public class ClosedPopupSignal : Signal<PopupNames>
    {
    }
}
