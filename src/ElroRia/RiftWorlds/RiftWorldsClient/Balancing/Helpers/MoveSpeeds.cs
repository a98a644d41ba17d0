namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers
{
    /// <summary>
    /// How fast a hero walks in battle; the move speed configuration gives each tier its speed.
    /// </summary>
    public enum MoveSpeeds
    {
        Slow,
        Normal,
        Fast
    }
}
