using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow
{
    /// <summary>
    /// Raised when a prime offer's popup has been shown, so it doesn't open by itself again.
    /// </summary>
    public class PrimePopupDisplayedSignal : Signal<PrimeTypes>
    {
    }
}
