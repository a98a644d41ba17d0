using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning
{
    /// <summary>
    /// Asks for a player's hero to be placed on a grid zone of a team: the zone with the hero's id, the team, whether it is placed from the saved placement, and the player's id.
    /// </summary>
    public class SpawnHeroSignal : Signal<SpawnZoneVO, Teams, bool, long>
    {
    }
}
