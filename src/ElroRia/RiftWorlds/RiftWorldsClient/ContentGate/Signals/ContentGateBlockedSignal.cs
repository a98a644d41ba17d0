using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Signals
{
    /// <summary>
    /// Raised when the player asked for a part of the game its gate keeps closed.
    /// </summary>
    public class ContentGateBlockedSignal : Signal<ContentGateTypes>
    {
    }
}
