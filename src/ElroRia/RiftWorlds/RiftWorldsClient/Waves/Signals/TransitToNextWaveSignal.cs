using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals
{
    /// <summary>
    /// Raised when a wave is beaten and another follows, before the next wave starts.
    /// </summary>
    public class TransitToNextWaveSignal : Signal
    {
    }
}
