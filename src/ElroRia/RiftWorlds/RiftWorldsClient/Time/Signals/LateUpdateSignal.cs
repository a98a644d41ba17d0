using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Signals
{
    /// <summary>
    /// Raised every frame after the frame's updates.
    /// </summary>
    public class LateUpdateSignal : Signal
    {
    }
}
