using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow
{
    /// <summary>
    /// Raised every second while a prime offer runs, with the seconds it has left.
    /// </summary>
    public class PrimeTimerUpdatedSignal : Signal<PrimeTypes, float>
    {
    }
}
