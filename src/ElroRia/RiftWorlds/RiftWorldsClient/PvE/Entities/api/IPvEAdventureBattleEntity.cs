namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api
{
    /// <summary>
    /// A battle of the PvE adventure, in its zone.
    /// </summary>
    public interface IPvEAdventureBattleEntity : IPvEBattleEntity
    {
        IPvEAdventureZoneEntity Zone { get; }
    }
}
