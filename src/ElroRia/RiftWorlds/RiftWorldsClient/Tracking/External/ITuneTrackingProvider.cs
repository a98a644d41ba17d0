namespace ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External
{
    /// <summary>
    /// Install attribution through TUNE: started for the player's id, then told of the tutorial's end
    /// and level-ups.
    /// </summary>
    public interface ITuneTrackingProvider
    {
        void Initialize(string gnip);

        void TrackTutorialComplete();

        void TrackPlayerLevelUp(int level);
    }
}
