using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning
{
    /// <summary>
    /// Raised when heroes were added to the battle, with the grid zones they stand on.
    /// </summary>
    public class HeroSpawnedSignal : Signal<InternalList<SpawnZoneVO>>
    {
    }
}
