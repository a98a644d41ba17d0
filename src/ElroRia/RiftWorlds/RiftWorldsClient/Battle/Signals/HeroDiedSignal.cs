using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when a hero's health reaches zero, with the hit that killed it.
    /// </summary>
    public class HeroDiedSignal : Signal<HeroHealthChangedVO>
    {
    }
}
