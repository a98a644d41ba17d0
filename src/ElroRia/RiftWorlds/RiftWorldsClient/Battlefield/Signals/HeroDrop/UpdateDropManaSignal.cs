/*
 * Signal with no payload; each dispatch notifies its current listeners.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop
{
    public class UpdateDropManaSignal : Signal
    {
    }
}
