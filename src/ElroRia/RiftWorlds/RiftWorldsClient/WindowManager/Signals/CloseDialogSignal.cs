/*
 * Declares CloseDialogSignal, a Signal subclass whose dispatch carries no payload.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals
{
    public class CloseDialogSignal : Signal
    {
    }
}
