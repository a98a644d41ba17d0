using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Signals
{
    /// <summary>
    /// Raised once a frame with the frame's game time (scaled) and real time (unscaled), in seconds.
    /// </summary>
    public class GameDeltaUpdateSignal : Signal<float, float>
    {
    }
}
