using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals
{
    /// <summary>
    /// Raised when the playground's battle takes another layout: the battlefield is dressed with the
    /// setup's layout.
    /// </summary>
    public class RebuildLevelSignal : Signal
    {
    }
}
