using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient
{
    /// <summary>
    /// Raised when a hit or a heal changed a hero's health.
    /// </summary>
    public class HeroHealthChangedSignal : Signal<HeroHealthChangedVO>
    {
    }
}
