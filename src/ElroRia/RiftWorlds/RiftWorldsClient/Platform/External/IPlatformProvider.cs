namespace ElroRia.RiftWorlds.RiftWorldsClient.Platform.External
{
    /// <summary>
    /// Facts of the platform the game runs on.
    /// </summary>
    public interface IPlatformProvider
    {
        /// <summary>
        /// The application's id in the platform's store, such as "com.company.game".
        /// </summary>
        string GetBundleIdentifier();
    }
}
