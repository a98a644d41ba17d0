using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Asks the server for the in-game store's slots.
    /// </summary>
    public class InGameStoreDataRequestSignal : Signal
    {
    }
}
