using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals
{
    /// <summary>
    /// Raised when the battle's next wave starts.
    /// </summary>
    public class StartNextWaveSignal : Signal
    {
    }
}
