using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl
{
    /// <summary>
    /// A battle of the daily dungeon, in its zone.
    /// </summary>
    public class DungeonBattleEntity : PvEBattleEntity, IDungeonBattleEntity
    {
        public DungeonBattleEntity(BattleConfigurationVO configuration, IDungeonZoneEntity zone) : base(configuration)
        {
            Zone = zone;
        }

        public IDungeonZoneEntity Zone { get; private set; }
    }
}
