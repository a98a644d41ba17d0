namespace ElroRia.RiftWorlds.RiftWorldsClient.Platform
{
    /// <summary>
    /// The build branch. The order is used as an index (content versions per branch), so new
    /// branches go at the end.
    /// </summary>
    public enum Branches
    {
        LIVE,
        NIGHTLY,
        RC,
        ALPHA,
        RELEASE
    }
}
