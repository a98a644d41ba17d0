namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs
{
    /// <summary>
    /// One of the player's runes as the server keeps it.
    /// </summary>
    public class RuneVO
    {
        public long RuneId;
    }
}
