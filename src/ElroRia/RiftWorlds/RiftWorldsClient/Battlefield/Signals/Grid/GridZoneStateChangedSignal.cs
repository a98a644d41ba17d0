using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid
{
    /// <summary>
    /// Raised when a grid zone was taken by a hero or left free, with its team.
    /// </summary>
    public class GridZoneStateChangedSignal : Signal<Teams, SpawnZoneVO>
    {
    }
}
