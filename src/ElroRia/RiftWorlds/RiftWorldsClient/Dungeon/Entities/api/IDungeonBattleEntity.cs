using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api
{
    /// <summary>
    /// A battle of the daily dungeon, in its zone.
    /// </summary>
    public interface IDungeonBattleEntity : IPvEBattleEntity
    {
        IDungeonZoneEntity Zone { get; }
    }
}
