using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning
{
    /// <summary>
    /// Asks for a hero of a configuration to be placed with no player's hero behind it (the playground).
    /// </summary>
    public class SpawnHeroFromDataSignal : Signal<SpawnHeroFromDataVO>
    {
    }
}
