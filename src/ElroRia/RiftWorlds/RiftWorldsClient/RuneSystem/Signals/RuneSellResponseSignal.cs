using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Raised when the server has sold a rune, with the rune id.
    /// </summary>
    public class RuneSellResponseSignal : Signal<int>
    {
    }
}
