using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals
{
    /// <summary>
    /// Raised when the playground's menu opens: the game is in the playground from then on.
    /// </summary>
    public class EnteredPlaygroundSignal : Signal
    {
    }
}
