using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api
{
    /// <summary>
    /// A zone of the daily dungeon: its name, the world it is set in and its battles.
    /// </summary>
    public interface IDungeonZoneEntity : IZoneEntity<IDungeonBattleEntity>
    {
        string Name { get; }

        IWorldEntity World { get; }
    }
}
