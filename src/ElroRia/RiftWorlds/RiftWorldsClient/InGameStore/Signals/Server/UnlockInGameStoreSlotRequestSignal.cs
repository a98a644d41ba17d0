using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server
{
    /// <summary>
    /// Asks the server to unlock an in-game store slot, by slot.
    /// </summary>
    public class UnlockInGameStoreSlotRequestSignal : Signal<int>
    {
    }
}
