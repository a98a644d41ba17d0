namespace ElroRia.RiftWorlds.RiftWorldsClient.Platform.External
{
    /// <summary>
    /// Leaves the game for an outside page: a web page or the store's page of the game.
    /// </summary>
    public interface IExternalNavigationProvider
    {
        void OpenUrl(string url);
    }
}
