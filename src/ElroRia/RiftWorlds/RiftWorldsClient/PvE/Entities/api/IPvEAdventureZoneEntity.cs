using Com.Elroria.Riftworlds.Protobuf.Data.Pve;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api
{
    /// <summary>
    /// A zone of a PvE world's adventure map: the world's battles of one difficulty. It is unlocked once
    /// the player can play its first battle.
    /// </summary>
    public interface IPvEAdventureZoneEntity : IZoneEntity<IPvEAdventureBattleEntity>
    {
        PvEDifficulties Difficulty { get; }

        bool Unlocked { get; }
    }
}
