/*
 * Declares ForceCurrentScreenDataReloadSignal, a Signal subclass whose dispatch carries no
 * payload.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Signals
{
    public class ForceCurrentScreenDataReloadSignal : Signal
    {
    }
}
