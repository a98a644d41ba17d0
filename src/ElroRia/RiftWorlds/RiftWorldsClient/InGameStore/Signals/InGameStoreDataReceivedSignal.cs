using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Raised when the server has sent the in-game store's slots.
    /// </summary>
    public class InGameStoreDataReceivedSignal : Signal
    {
    }
}
