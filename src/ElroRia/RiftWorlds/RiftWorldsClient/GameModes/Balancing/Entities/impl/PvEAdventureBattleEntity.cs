/*
 * Adventure battle that is a PvEBattleEntity plus a reference to its zone, stored as given at
 * construction and never changed afterwards.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl
{
    /// <summary>
    /// A battle of the PvE adventure, in its zone.
    /// </summary>
    public class PvEAdventureBattleEntity : PvEBattleEntity, IPvEAdventureBattleEntity
    {
        public PvEAdventureBattleEntity(BattleConfigurationVO configuration, IPvEAdventureZoneEntity zone) : base(configuration)
        {
            Zone = zone;
        }

        public IPvEAdventureZoneEntity Zone { get; private set; }
    }
}
