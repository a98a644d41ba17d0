namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums
{
    /// <summary>
    /// InfiniteLoading shows a spinner; Detailed shows the progress bars of a download.
    /// </summary>
    public enum LoadingOverlayStates
    {
        InfiniteLoading,
        Detailed
    }
}
