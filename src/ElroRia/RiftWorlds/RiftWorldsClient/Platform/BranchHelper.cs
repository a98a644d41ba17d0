namespace ElroRia.RiftWorlds.RiftWorldsClient.Platform
{
    public static class BranchHelper
    {
        /// <summary>
        /// The branch this build belongs to, set once by the version information provider.
        /// </summary>
        public static Branches Current { get; set; }
    }
}
