namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api
{
    /// <summary>
    /// A zone of a PvE world's adventure map.
    /// </summary>
    public interface IPvEAdventureZoneEntity
    {
    }
}
