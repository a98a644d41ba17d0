namespace ElroRia.RiftWorlds.RiftWorldsClient.Tracking.Enums
{
    /// <summary>
    /// The game's two trackers, each a tracking module installed under its name.
    /// </summary>
    public enum TrackerTypes
    {
        LORBEREL,
        GRAC
    }
}
