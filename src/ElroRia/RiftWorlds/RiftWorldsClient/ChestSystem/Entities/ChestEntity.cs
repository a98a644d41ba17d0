namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities
{
    /// <summary>
    /// A chest the player holds in a chest slot; the crown chest has none.
    /// </summary>
    public class ChestEntity
    {
    }
}
