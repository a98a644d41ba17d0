using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tracking.Signals
{
    /// <summary>
    /// Raised once the tracking provider's trackers are ready to take events.
    /// </summary>
    public class TrackingInitializedSignal : Signal
    {
    }
}
