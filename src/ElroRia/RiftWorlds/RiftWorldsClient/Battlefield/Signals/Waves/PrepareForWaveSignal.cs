using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves
{
    /// <summary>
    /// Raised when the placing before a wave begins, for the wave's enemies to take their places.
    /// </summary>
    public class PrepareForWaveSignal : Signal
    {
    }
}
