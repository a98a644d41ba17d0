namespace ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External
{
    /// <summary>
    /// Ad attribution through Nanigans: the app's launch and the player's login.
    /// </summary>
    public interface INanigansProvider
    {
        void Initialize();

        void TrackAppLaunch();

        void SetUserId(string userId);

        void TrackUserLogin(string userId);
    }
}
