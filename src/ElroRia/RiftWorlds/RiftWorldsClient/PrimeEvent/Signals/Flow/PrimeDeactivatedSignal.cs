using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow
{
    /// <summary>
    /// Raised when a prime offer has ended.
    /// </summary>
    public class PrimeDeactivatedSignal : Signal<PrimeTypes>
    {
    }
}
