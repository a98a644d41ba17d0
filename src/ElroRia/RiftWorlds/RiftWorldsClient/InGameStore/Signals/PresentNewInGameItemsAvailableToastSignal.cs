using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Raised when the in-game store has items the player has not seen.
    /// </summary>
    public class PresentNewInGameItemsAvailableToastSignal : Signal
    {
    }
}
