namespace ElroRia.RiftWorlds.RiftWorldsClient.Version.External
{
    /// <summary>
    /// The client's build facts that the version check sends to the server.
    /// </summary>
    public interface IVersionInformationProvider
    {
        /// <summary>
        /// The version the player sees, such as "1.0.2".
        /// </summary>
        string GetVersionName();

        /// <summary>
        /// The build time as Unix seconds.
        /// </summary>
        int GetVersionDate();

        /// <summary>
        /// The id of the server network (branch) this build talks to.
        /// </summary>
        int GetNetworkId();

        /// <summary>
        /// The version of the balancing content built into the client.
        /// </summary>
        int GetContentVersion();
    }
}
