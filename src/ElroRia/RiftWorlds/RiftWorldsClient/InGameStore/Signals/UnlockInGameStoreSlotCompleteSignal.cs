using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Raised when the server has unlocked an in-game store slot, with the slot.
    /// </summary>
    public class UnlockInGameStoreSlotCompleteSignal : Signal<int>
    {
    }
}
