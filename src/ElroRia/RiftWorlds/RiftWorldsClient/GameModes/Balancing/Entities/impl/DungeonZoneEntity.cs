/*
 * Zone entity for dungeon battles that adds a name and a world on top of ZoneEntity. Both read the
 * zone configuration on every access. World asks PvEWorldsService for the entity matching the
 * configuration's World value each time, so nothing is cached here.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl
{
    /// <summary>
    /// A zone of the daily dungeon.
    /// </summary>
    public class DungeonZoneEntity : ZoneEntity<IDungeonBattleEntity>, IDungeonZoneEntity
    {
        public DungeonZoneEntity(ZoneConfigurationVO configuration) : base(configuration)
        {
        }

        public string Name
        {
            get { return Configuration.Name; }
        }

        public IWorldEntity World
        {
            get { return ServiceRegistry.Get<PvEWorldsService>().GetWorldEntity(Configuration.World); }
        }
    }
}
