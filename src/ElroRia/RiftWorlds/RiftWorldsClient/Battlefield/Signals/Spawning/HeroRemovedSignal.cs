using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning
{
    /// <summary>
    /// Raised when a hero was taken out of the battle.
    /// </summary>
    public class HeroRemovedSignal : Signal<HeroIdVO>
    {
    }
}
